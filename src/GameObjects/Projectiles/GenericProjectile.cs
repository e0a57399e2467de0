/*
 * Base for projectiles: Disappear removes the projectile from the level's object manager, and
 * Bounce applies a fixed ROCK_MOVEMENT_FORCE along Y, held in one static vector shared by all
 * projectiles.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.GameObjects.Projectiles
{
    abstract class GenericProjectile : GenericGameObject, IProjectile
    {
        private static readonly Vector2 projectileForce = new Vector2(0, ProjectileHelper.ROCK_MOVEMENT_FORCE);
        protected GenericProjectile(ISprite sprite, Point position, Point hitboxSize, Physics.IPhysicsManager physicsManager) : base(position.ToVector2(), hitboxSize, sprite, physicsManager)
        {
        }
        public virtual void Disappear()
        {
            Game1.Instance.Level.GameObjectManager.Unregister(this);
        }
        public virtual void Bounce()
        {
            PhysicsManager.ApplyForce(projectileForce);
        }
    }
}
