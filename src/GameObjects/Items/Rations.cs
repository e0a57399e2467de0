using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Items
{
    // Item that grants an extra life; it moves along the ground at a constant speed
    internal class Rations : GenericItem
    {
        /// <summary>
        /// Rolls at FAST_SPEED along the ground.
        /// </summary>
        public Rations(ISprite sprite, Point position, Point hitboxSize)
            : base(sprite, position, hitboxSize, new ConstantXVelocityPhysicsManager(ItemUtility.ItemPhysics.FAST_SPEED))
        { }

        public override void Pickup()
        {
            // This method places no cap on lives. The sound plays before base removes the item and
            // its light.
            Game1.Instance.Players[PlayerIndex.One].Lives++;
            AudioManager.Instance.PlayBark("oneup");
            base.Pickup();
        }

    }
}
