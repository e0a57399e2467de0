/*
 * Reacts to a collision between a receiver and an instigator from a given direction.
 */
using HuntForTheOneRing.Collisions;

namespace HuntForTheOneRing.Interfaces
{
    interface ICollisionHandler
    {
        void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction);
    }
}
