/*
 * Declares an item game object that is also boundable, with a Bounced flag and Pickup, BounceUp
 * and ChangeDirection calls.
 */
namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface IItem : IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable, IBoundable
    {
        bool Bounced { get; set; }
        void Pickup();
        void BounceUp();
        void ChangeDirection();
    }
}
