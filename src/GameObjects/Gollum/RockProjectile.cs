/*
 * Rock thrown by Gollum. Creating one plays the throw sound and caps the vertical speed of the
 * supplied physics manager at ROCK_VELOCITY_BOUND; movement and removal come from
 * GenericProjectile.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Physics;
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.GameObjects.Projectiles;

namespace HuntForTheOneRing.GameObjects.Gollum
{
    class RockProjectile : GenericProjectile
    {
        public RockProjectile(Interfaces.ISprite sprite, Point position, Point hitboxSize, IPhysicsManager physicsManager) : base(sprite, position, hitboxSize, physicsManager)
        {
            AudioManager.Instance.PlayBark("fireball");
            physicsManager.SetYVelocityBounds(ProjectileHelper.ROCK_VELOCITY_BOUND);
        }
    }
}
