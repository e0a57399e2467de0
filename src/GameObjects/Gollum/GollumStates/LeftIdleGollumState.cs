/*
 * Left-facing idle state, entered with X drag applied. The condition state gates crouching and
 * shooting. RunLeft starts running and Jump leaves into a left jump. RunRight only turns to face
 * right, so a second RunRight is needed to start running right.
 */
namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class LeftIdleGollumState : MovementState
    {
        public LeftIdleGollumState(Gollum gollum) : base(gollum, GollumMovementStates.LeftIdle)
        {
            this.Gollum.PhysicsManager.ApplyXDrag();
        }

        /// <summary>
        /// If CanCrouch is false the call is ignored and the gollum stays idle.
        /// </summary>
        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new LeftCrouchGollumState(this.Gollum);
            }
        }

        public override void RunLeft()
        {       
            this.Gollum.MovementState = new LeftRunningGollumState(this.Gollum);
        }

        public override void RunRight()
        {
            this.Gollum.MovementState = new RightIdleGollumState(this.Gollum);
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new LeftJumpGollumState(this.Gollum);
        }

        public override void Shoot()
        {
            if (this.Gollum.ConditionState.CanShoot())
            {
                this.Gollum.MovementState = new LeftShootGollumState(this.Gollum);
            }
        }

        public override bool IsRight()
        {
            return false;
        }
    }
}
