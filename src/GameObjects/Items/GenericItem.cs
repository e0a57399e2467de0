/*
 * Base for pickups: each item gets a light that follows its hitbox center and is registered on
 * creation. Pickup removes both the item and that light from the level, and subclasses add their
 * own effects before calling it.
 */
using HuntForTheOneRing.Lights;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects.Items
{
    abstract class GenericItem : BoundedGenericGameObject, IItem
    {
        protected readonly ILightSource light;

        public bool Bounced { get; set; }
        /// <summary>
        /// Upward push used by BounceUp; jumps in this game also apply negative Y force to go up.
        /// </summary>
        private readonly Vector2 BOUNCE_STRENGTH = new Vector2(0, -30f);
        protected GenericItem(ISprite sprite, Point position, Point hitboxSize, IPhysicsManager physicsManager) :
            base(position.ToVector2(), hitboxSize, sprite, physicsManager)
        {
            Bounced = false;
            light = new FollowingLightSource(() => Hitbox.Center.ToVector2(), Size.ToVector2(), LightHelper.Item.LIGHT_STRENGTH);
            Game1.Instance.Level.LightSourceManager.Register(light);
        }
        public virtual void Pickup()
        {
            Game1.Instance.Level.GameObjectManager.Unregister(this);
            Game1.Instance.Level.LightSourceManager.Unregister(light);
        }
        public virtual void ChangeDirection() => PhysicsManager.ChangeDirection();
        public virtual void BounceUp() => PhysicsManager.ApplyForce(BOUNCE_STRENGTH);
    }
}
