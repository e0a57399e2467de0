/*
 * Short-lived movement state entered when shooting while facing left; creating it fires a rock
 * from the middle of Gollum's left edge. Any move input leaves it. If the state before shooting
 * was a jump, every move input goes to a left jump; otherwise each goes to the matching run or
 * crouch state.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Factories;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class LeftShootGollumState : MovementState
    {
        readonly IGollumMovementState previousMovement;
        public LeftShootGollumState(Gollum gollum): base(gollum, GollumMovementStates.LeftShooting)
        {
            // Read before the new state is assigned, so this holds the state Gollum was in when it
            // fired; Halt and Shoot return to it.
            previousMovement = Gollum.MovementState;
            ProjectileFactory.Instance.CreateLeftRockProjectile(new Point(Gollum.Hitbox.Left, Gollum.Hitbox.Center.Y));
        }
        public override void RunLeft()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new LeftJumpGollumState(Gollum) : new LeftRunningGollumState(Gollum);
        }
        public override void Crouch()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new LeftJumpGollumState(Gollum) : new LeftCrouchGollumState(Gollum);
        }
        public override void RunRight()
        {
            Gollum.MovementState = previousMovement.IsJumping() ? (IGollumMovementState)new LeftJumpGollumState(Gollum) : new RightRunningGollumState(Gollum);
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
