/*
 * Declares a level object that combines game object, update, draw, rigid body and collision
 * contracts with a replaceable state.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ILevelObject : IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable
    {
        ILevelObjectState LevelObjectState { get; set; }

        void Active();

        void Idle();

        void Freeze();

        void UnFreeze();
    }
}
