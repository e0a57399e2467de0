/*
 * Declares an updatable state with the same Active and Idle calls as ILevelObject.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ILevelObjectState : IUpdatable
    {
        void Active();

        void Idle();
    }
}
