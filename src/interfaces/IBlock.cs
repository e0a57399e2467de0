/*
 * Block game object that can be marked hit, activated and bumped.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IBlock: IGameObject, IUpdatable,  IDrawable, IRigidBody, ICollidable, IBoundable
    {
        bool Hit { get; set; }
        void Activate();
        void Bump();
    }
}
