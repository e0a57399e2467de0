/*
 * Left-facing crouch: running either way, jumping or halting all stand the gollum back up into the
 * matching idle state, so a jump from a crouch does not launch.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class LeftCrouchGollumState : MovementState
    {
        public LeftCrouchGollumState(Gollum gollum) : base(gollum, GollumMovementStates.LeftCrouch)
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

        /// <summary>
        /// A right press from the crouch only stands the gollum up facing right.
        /// </summary>
        public override void RunRight()
        {
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
        }

        public override void Halt()
        {
            this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
        }

        public override bool IsRight()
        {
            return false;
        }

        public override void Update(GameTime gameTime)
        {
            // Drag is reapplied every frame while crouched.
            this.Gollum.PhysicsManager.ApplyXDrag();
        }
    }
}
