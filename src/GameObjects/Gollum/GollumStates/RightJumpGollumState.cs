/*
 * Right-facing airborne state: the constructor applies the jump force if the gollum is grounded.
 * Each frame it adds lift while the jump is held, allows another jump after a short delay, and
 * lands back into right idle. Horizontal input only nudges the gollum with the movement force
 * divided by AIR_MOVEMENT_DEC and never changes facing.
 */
using HuntForTheOneRing.Audio;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RightJumpGollumState : MovementState
    {
        private static readonly Vector2 jumpForce = new Vector2(0, -GollumSettings.INITIAL_JUMP_FORCE);
        /// <summary>
        /// Stays true until JUMP_TRIGGER_DELAY has passed, which stops the landing check from
        /// ending the jump while the gollum still counts as grounded at takeoff.
        /// </summary>
        private bool jumpTriggered;
        private float beginJump;
        /// <summary>
        /// Halt clears this; while it is true, Update repeats MoveUp.
        /// </summary>
        private bool heldJump;
        private int frameDelay;

        public RightJumpGollumState(Gollum gollum) : base(gollum, GollumMovementStates.RightJump)
        {
            jumpTriggered = true;
            beginJump = 0f;
            heldJump = true;
            frameDelay = 0;

            // The impulse is only given from the ground; IsGrounded and CanJump are cleared either
            // way.
            if (this.Gollum.IsGrounded)
            {
                this.Gollum.PhysicsManager.ApplyForce(jumpForce);
            }
            this.Gollum.IsGrounded = false;
            this.Gollum.CanJump = false;

            var message = this.Gollum.ConditionState.IsBig() ? "jumpsuper" : "jumpsmall";
            AudioManager.Instance.PlayBark(message);
        }

        /// <summary>
        /// Each Jump call adds a MoveUp on top of the timed boosts that Update gives while the jump
        /// is held.
        /// </summary>
        public override void Jump()
        {
            this.Gollum.MoveUp();
        }

        public override void RunLeft()
        {
            this.Gollum.PhysicsManager.ApplyForce(new Vector2(-GollumSettings.GOLLUM_MOVEMENT_FORCE / GollumSettings.AIR_MOVEMENT_DEC, 0));
        }

        public override void RunRight()
        {
            this.Gollum.PhysicsManager.ApplyForce(new Vector2(GollumSettings.GOLLUM_MOVEMENT_FORCE / GollumSettings.AIR_MOVEMENT_DEC, 0));
        }

        public override void Shoot()
        {
            if (this.Gollum.ConditionState.CanShoot())
            {
                this.Gollum.MovementState = new RightShootGollumState(this.Gollum);
            }
        }

        public override void Halt()
        {
            heldJump = false;
        }

        public override bool IsJumping()
        {
            return true;
        }

        public override void Update(GameTime gameTime)
        {
            // frameDelay resets to 0 and is incremented after the check, so with HELD_JUMP_DELAY
            // of 2 MoveUp runs on the 4th Update and then on every 3rd.
            if (heldJump && frameDelay > GollumSettings.HELD_JUMP_DELAY)
            {
                this.Gollum.MoveUp();
                frameDelay = 0;
            }

            beginJump += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (beginJump > GollumSettings.JUMP_TRIGGER_DELAY)
            {
                jumpTriggered = false;
                this.Gollum.CanJump = true;
            }
            if (this.Gollum.IsGrounded && !jumpTriggered)
            {
                this.Gollum.PhysicsManager.ApplyXDrag();
                this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
            }

            frameDelay++;
        }
    }
}
