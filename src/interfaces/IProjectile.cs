/*
 * Declares a projectile game object with Disappear and Bounce calls.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IProjectile : IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable
    {
        void Disappear();
        void Bounce();
    }
}
