/*
 * Stationary power-up: constructing it plays an appearance sound, and picking it up adds a fixed
 * score to player one before the base pickup logic runs.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Items
{
    // Stationary power-up item that awards points when picked up
    internal class RockSling : GenericItem, IStationary
    {
        public RockSling(ISprite sprite, Point position, Point hitboxSize)
            : base(sprite, position, hitboxSize, new NullPhysicsManager())
        {
            AudioManager.Instance.PlayBark("powerupappears");
        }

        public override void Pickup()
        {
            // The score always goes to player one, since Pickup takes no picker.
            new IncreasePlayerScore(ItemUtility.ItemScoring.POWERUP_SCORE, Game1.Instance.Players[PlayerIndex.One]).Execute();
            base.Pickup();
        }
    }
}
