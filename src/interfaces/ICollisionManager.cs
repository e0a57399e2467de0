/*
 * Adds collidables, removes them with a success flag, and runs collision detection.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ICollisionManager
    {
        void AddCollidable(ICollidable collidable);
        bool RemoveCollidable(ICollidable collidable);
        void DetectCollisions();
    }
}
