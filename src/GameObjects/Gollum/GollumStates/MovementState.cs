/*
 * Base for movement states: each holds its Gollum and a movement name whose ToString, together
 * with the condition name, selects the texture and hitbox. By default every input is ignored, so a
 * state reacts only to the inputs it overrides. Unless overridden, Bounce applies the fixed
 * BOUNCE_FORCE through the physics manager, and a state reports facing right, not jumping and not
 * crouched.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    abstract class MovementState : IGollumMovementState
    {
        protected enum GollumMovementStates { LeftCrouch, RightCrouch, LeftJump, RightJump, Dead, RightRunning, LeftRunning, LeftIdle, RightIdle, LeftShooting, RightShooting, LeftToRightTransition, RightToLeftTransition, LeftFall, RightFall };
        protected Gollum Gollum;
        protected GollumMovementStates Movement { get; }
        protected MovementState(Gollum gollum, GollumMovementStates movement)
        {
            Gollum = gollum;
            Movement = movement;
        }

        public virtual void RunRight() { }

        public virtual void RunLeft() { }

        public virtual void Jump() {  }

        public virtual void Crouch() { }

        public virtual void Shoot() { }

        public virtual void Halt() { }

        public virtual void Bounce() => Gollum.PhysicsManager.ApplyForce(new Vector2(GollumSettings.BOUNCE_FORCE_X, GollumSettings.BOUNCE_FORCE_Y));

        public virtual bool IsRight() => true;

        public virtual bool IsJumping() => false;
        public virtual bool IsCrouched() => false;

        public virtual void Update(GameTime gameTime) { }

        public override string ToString() => Movement.ToString();
    }
}
