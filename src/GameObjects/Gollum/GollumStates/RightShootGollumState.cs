/*
 * Mirror of the left shooting state: creating it fires a rock from the middle of Gollum's right
 * edge, and any move input leaves it. When the state before shooting was a jump, all three move
 * inputs lead to a right jump. Otherwise RunLeft and RunRight start running that way, and Crouch
 * crouches facing right.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Factories;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RightShootGollumState : MovementState
    {
        private readonly IGollumMovementState previousMovement;
        public RightShootGollumState(Gollum gollum) : base(gollum, GollumMovementStates.RightShooting)
        {
            // Captured before this state is assigned, so Halt and a second Shoot restore the state
            // Gollum was in before firing.
            previousMovement = Gollum.MovementState;
            ProjectileFactory.Instance.CreateRightRockProjectile(new Point(Gollum.Hitbox.Right, Gollum.Hitbox.Center.Y));
        }
        public override void RunLeft()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new RightJumpGollumState(Gollum): new LeftRunningGollumState(Gollum);
        }
        public override void Crouch()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new RightJumpGollumState(Gollum) : new RightCrouchGollumState(Gollum);
        }
        public override void RunRight()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new RightJumpGollumState(Gollum) : new RightRunningGollumState(Gollum);
        }
        public override void Halt()
        {
            Gollum.MovementState = previousMovement;
        }
        public override void Shoot()
        {
            Gollum.MovementState = previousMovement;
        }
    }
}
