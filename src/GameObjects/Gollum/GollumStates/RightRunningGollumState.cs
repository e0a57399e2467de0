/*
 * Right running state: it pushes right on entry and on each RunRight, with drag removed first.
 * Halt applies drag without leaving the state. Update drops to right idle once the X velocity
 * falls below 0.01, so a stopped or leftward-drifting gollum goes idle. RunLeft enters a skid that
 * turns the gollum around.
 */
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.MovementStates;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RightRunningGollumState : MovementState
    {
        public RightRunningGollumState(Gollum gollum) : base(gollum, GollumMovementStates.RightRunning)
        {
            this.Gollum.MoveRight();
        }

        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new RightCrouchGollumState(this.Gollum);
            }
        }

        public override void RunRight()
        {
            this.Gollum.PhysicsManager.UnapplyXDrag();
            this.Gollum.MoveRight();
        }

        public override void RunLeft()
        {
            this.Gollum.MovementState = new RightToLeftTransitionState(this.Gollum);
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new RightJumpGollumState(this.Gollum);
        }

        /// <summary>
        /// Halting stays in this state; it ends only when Update sees the speed decay past the
        /// threshold.
        /// </summary>
        public override void Halt()
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void Shoot()
        {
            if (this.Gollum.ConditionState.CanShoot())
            {
                this.Gollum.MovementState = new RightShootGollumState(this.Gollum);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // For example, a velocity of 0.005 counts as stopped, while 0.02 keeps running.
            if (this.Gollum.PhysicsManager.Velocity.X < 0.01f) {
                this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
            }
        }
    }
}
