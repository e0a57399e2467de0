/*
 * Skid from running left to running right. RunLeft and RunRight both apply X drag. Once the X
 * velocity is exactly 0, the gollum starts running right unless RunLeft has cancelled the turn.
 * Jump, crouch and shoot keep the left facing, and Halt gives up into left idle.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.MovementStates
{
    class LeftToRightTransitionState : MovementState
    {
        /// <summary>
        /// RunLeft sets this false and nothing sets it back, so after that the skid only ends
        /// through another input.
        /// </summary>
        bool shouldTurn;

        public LeftToRightTransitionState(Gollum gollum) : base(gollum, GollumMovementStates.LeftToRightTransition)
        {
            shouldTurn = true;
        }

        public override void RunRight()
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void RunLeft()
        {
            shouldTurn = false;
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new LeftJumpGollumState(this.Gollum);
        }

        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new LeftCrouchGollumState(this.Gollum);
            }
        }

        public override void Shoot()
        {
            if (this.Gollum.ConditionState.CanShoot())
            {
                this.Gollum.MovementState = new LeftShootGollumState(this.Gollum);
            }
        }

        public override void Halt()
        {
            this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
        }

        public override void Update(GameTime gameTime)
        {
            // The turn needs exactly zero velocity, not the small threshold the running states
            // use.
            if (this.Gollum.PhysicsManager.Velocity.X == 0 && shouldTurn) { 
                this.Gollum.MovementState = new RightRunningGollumState(this.Gollum);
            }
            base.Update(gameTime);
        }
    }
}
