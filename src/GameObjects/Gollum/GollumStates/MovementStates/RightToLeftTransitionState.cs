/*
 * Skid from running right to running left. RunRight and RunLeft both apply X drag. Once the X
 * velocity is exactly 0, the gollum starts running left unless RunRight has cancelled the turn.
 * Jump, crouch and shoot keep the right facing, and Halt gives up into right idle.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.MovementStates
{
    class RightToLeftTransitionState : MovementState
    {
        /// <summary>
        /// RunRight sets this false and nothing sets it back, so after that the skid only ends
        /// through another input.
        /// </summary>
        bool shouldTurn;

        public RightToLeftTransitionState(Gollum gollum) : base(gollum, GollumMovementStates.RightToLeftTransition)
        {
            shouldTurn = true;
        }

        public override void RunRight()
        {
            shouldTurn = false;
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void RunLeft()
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new RightJumpGollumState(this.Gollum);
        }

        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new RightCrouchGollumState(this.Gollum);
            }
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
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Update(GameTime gameTime)
        {
            // The turn needs exactly zero velocity, not the small threshold the running states
            // use.
            if (this.Gollum.PhysicsManager.Velocity.X == 0 && shouldTurn) { 
                this.Gollum.MovementState = new LeftRunningGollumState(this.Gollum);
            }
            base.Update(gameTime);
        }
    }
}
