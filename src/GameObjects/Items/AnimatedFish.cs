using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Items
{
    // item type for when gollum gets the fish
    internal class AnimatedFish : GenericItem
    {
        // amount of y-velocity the fish will get when Gollum throws it upward
        private readonly Vector2 THROWN_FORCE = new Vector2(0, -ItemUtility.ItemPhysics.THROWN_VALUE);
        public AnimatedFish(ISprite sprite, Point position, Point hitboxSize) //Sprite is the animated sprite for the fish
            : base(sprite, position, hitboxSize, new ConstantXVelocityPhysicsManager(0))
        {
            Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(this, ItemUtility.ItemTimer.FISH_DESPAWN_TIMER); //fish will destroy itself in 0.4 game seconds
            // light is the halo created in GenericItem, so both are removed on the same timer.
            Game1.Instance.Level.LightSourceManager.UnregisterAfterTime(light, ItemUtility.ItemTimer.FISH_DESPAWN_TIMER); //and the same goes for its light halo
            PhysicsManager.SetYVelocityBounds(ItemUtility.ItemPhysics.Y_VELOCITY_LIMIT);
        }

        public override void Update(GameTime gameTime)
        {
            // Applied every update, so the fish keeps accelerating upward until Y_VELOCITY_LIMIT
            // caps it. A zero X velocity keeps it straight above.
            PhysicsManager.ApplyForce(THROWN_FORCE);
            base.Update(gameTime);
        }
    }
}
