/*
 * Updatable input source whose commands can be registered, unregistered, or updated without being
 * triggered.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IController: IUpdatable
    {
        void RegisterAllCommands();
        void UnregisterAllCommands();
        void UpdateWithoutActivating();
    }

}
