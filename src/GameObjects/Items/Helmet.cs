using Microsoft.Xna.Framework;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Items
{
    class Helmet : GenericItem
    {
        public Helmet(ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new Physics.ConstantXVelocityPhysicsManager(2f))
        {
            AudioManager.Instance.PlayBark("powerupappears");
        }

        public override void Pickup()
        {
            new IncreasePlayerScore(1000, Game1.Instance.Players[0]).Execute();
            base.Pickup();
        }
    }
}
