/*
 * Declares a stationary collidable whose Trip takes the instigating collidable and returns a bool.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ITripwire : ICollidable, IStationary
    {
        bool Trip(ICollidable instigator);
    }
}
