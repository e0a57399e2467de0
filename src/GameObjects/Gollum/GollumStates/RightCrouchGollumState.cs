/*
 * Right-facing crouch that stands up into an idle state on any run, jump or halt, facing left only
 * for RunLeft, and reapplies X drag every frame.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RightCrouchGollumState :MovementState
    {
        public RightCrouchGollumState(Gollum gollum) : base(gollum, GollumMovementStates.RightCrouch)
        {
        }

        public override bool IsCrouched()
        {
            return true;
        }

        public override void RunLeft()
        {
            this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
        }

        public override void RunRight()
        {
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Jump()
        {
            // A jump from the crouch only stands the gollum up; it does not launch.
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Halt()
        {
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Update(GameTime gameTime)
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }
    }
}
