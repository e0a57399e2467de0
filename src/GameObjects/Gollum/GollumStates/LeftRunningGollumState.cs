/*
 * Left running state: it pushes left on entry and on each RunLeft, with drag removed first. Halt
 * applies drag without leaving the state. Update drops to left idle once the X velocity rises
 * above -0.01, so a stopped or rightward-drifting gollum goes idle. RunRight enters a skid that
 * turns the gollum around.
 */
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.MovementStates;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class LeftRunningGollumState : MovementState
    {
        public LeftRunningGollumState(Gollum gollum) : base(gollum, GollumMovementStates.LeftRunning)
        {
            this.Gollum.MoveLeft();
        }

        public override void Crouch()
        {
            if (this.Gollum.ConditionState.CanCrouch())
            {
                this.Gollum.MovementState = new LeftCrouchGollumState(this.Gollum);
            }
        }

        public override void RunLeft()
        {
            this.Gollum.PhysicsManager.UnapplyXDrag();
            this.Gollum.MoveLeft();
        }

        public override void RunRight()
        {
            this.Gollum.MovementState = new LeftToRightTransitionState(this.Gollum);
        }

        public override void Jump()
        {
            this.Gollum.MovementState = new LeftJumpGollumState(this.Gollum);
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
                this.Gollum.MovementState = new LeftShootGollumState(this.Gollum);
            }
        }

        public override bool IsRight()
        {
            return false;
        }

        public override void Update(GameTime gameTime)
        {
            // For example, a velocity of -0.005 counts as stopped, while -0.02 keeps running.
            if (this.Gollum.PhysicsManager.Velocity.X > -0.01f) {
                this.Gollum.MovementState = new LeftIdleGollumState(this.Gollum);
            } 
        }
    }
}
