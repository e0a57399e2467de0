/*
 * Power-up that slides at the constant FAST_SPEED horizontal velocity and plays an appearance
 * sound when created; picking it up adds POWERUP_SCORE to player one and removes the helmet and
 * its light.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Items
{
    class Helmet : GenericItem
    {
        public Helmet(ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new Physics.ConstantXVelocityPhysicsManager(ItemUtility.ItemPhysics.FAST_SPEED))
        {
            AudioManager.Instance.PlayBark("powerupappears");
        }

        public override void Pickup()
        {
            new IncreasePlayerScore(ItemUtility.ItemScoring.POWERUP_SCORE, Game1.Instance.Players[PlayerIndex.One]).Execute();
            base.Pickup();
        }
    }
}
