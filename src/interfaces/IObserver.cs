/*
 * Declares generic register and unregister calls, including one that unregisters after a given
 * number of seconds.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IObserver<T>
    {
        void Register(T observable);

        void Unregister(T observable);

        void UnregisterAfterTime(T observable, double seconds);
    }
}
