/*
 * Right-facing idle state, entered with X drag applied. The condition state gates crouching and
 * shooting. RunRight starts running and Jump leaves into a right jump. RunLeft only turns to face
 * left.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RightIdleGollumState : MovementState
    {
        public RightIdleGollumState(Gollum gollum) : base(gollum, GollumMovementStates.RightIdle)
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new RightCrouchGollumState(this.Gollum);
            }
        }

        /// <summary>
        /// A left press from right idle only turns around; running needs another RunLeft.
        /// </summary>
        public override void RunLeft()
        {
            this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
        }

        public override void RunRight()
        {
            this.Gollum.MovementState = new RightRunningGollumState(this.Gollum);
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new RightJumpGollumState(this.Gollum);
        }

        public override void Shoot()
        {
            if (this.Gollum.ConditionState.CanShoot())
            {
                this.Gollum.MovementState = new RightShootGollumState(this.Gollum);
            }
        }

        /// <summary>
        /// Bounce applies a fixed push of BOUNCE_FORCE_X and BOUNCE_FORCE_Y and leaves the state
        /// unchanged.
        /// </summary>
        public override void Bounce()
        {
            this.Gollum.PhysicsManager.ApplyForce(new Vector2(GollumSettings.BOUNCE_FORCE_X, GollumSettings.BOUNCE_FORCE_Y));
        }
    }
}
