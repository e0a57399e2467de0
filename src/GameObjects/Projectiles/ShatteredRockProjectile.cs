/*
 * Rock fragment that ignores Disappear and Bounce, so whatever calls them leaves it in place; it
 * removes itself instead once ROCK_SHATTER_TIME seconds of updates have passed.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects.Projectiles
{
    class ShatteredRockProjectile : GenericProjectile
    {
        private float shatterTimer = ProjectileHelper.ROCK_SHATTER_TIME;
        public ShatteredRockProjectile(ISprite sprite, Point position, Point hitboxSize, IPhysicsManager physicsManager) : base(sprite, position, hitboxSize, physicsManager)
        {
        }

        public override void Disappear()
        {
        }

        public override void Bounce()
        {
        }

        public override void Update(GameTime gameTime)
        {
            shatterTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (shatterTimer < 0)
            {
                // The base update still runs in the frame of removal.
                Game1.Instance.Level.GameObjectManager.Unregister(this);
            }
            base.Update(gameTime);
        }
    }
}
