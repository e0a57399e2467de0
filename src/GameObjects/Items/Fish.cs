/*
 * Stationary collectible with no physics. Picking it up always credits player one: it adds score
 * through the IncreasePlayerScore command, increments the fish count and plays a sound, and then
 * the base pickup removes the fish and its light.
 */
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Physics;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Items
{
    class Fish : GenericItem,IStationary
    {
        public Fish(ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new NullPhysicsManager())
        {
        }

        public override void Pickup()
        {
            new IncreasePlayerScore(ItemUtility.ItemScoring.FISH_SCORE, Game1.Instance.Players[PlayerIndex.One], false).Execute();
            Game1.Instance.Players[PlayerIndex.One].FishCount += 1;
            AudioManager.Instance.PlayBark("collectcoin");
            base.Pickup();
        }
    }
}
