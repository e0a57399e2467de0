/*
 * Death condition: it shrinks the gollum's size to zero, applies X drag at X_DRAG_LIMIT, switches
 * the game to the death animation and plays the death sound. IsDead returns true, and the state is
 * not a transition.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.GameStates;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class DeadGollumState : ConditionState
    {
        public DeadGollumState(Gollum gollum) : base(gollum, GollumConditionStates.Dead) {
            this.Gollum.Size = new Point(0, 0);
            gollum.PhysicsManager.SetXDrag(GollumSettings.X_DRAG_LIMIT);
            gollum.PhysicsManager.ApplyXDrag();
            // The Y bound is 2.5 while DeathAnimation is created and 100000 afterwards; Update
            // then overwrites it with DEATH_VELOCITY every frame.
            this.Gollum.PhysicsManager.SetYVelocityBounds(2.5f);
            Game1.Instance.gameState = new DeathAnimation();
            this.Gollum.PhysicsManager.SetYVelocityBounds(100000);

            AudioManager.Instance.StopAndBarkBackground("death");
        }

        public override bool IsInTransition()
        {
            return false;
        }

        public override bool IsDead()
        {
            return true;
        }

        public override void Update(GameTime gameTime)
        {
            this.Gollum.PhysicsManager.SetYVelocityBounds(GollumSettings.DEATH_VELOCITY);
            base.Update(gameTime);
        }
    }
}
