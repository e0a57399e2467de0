/*
 * A single action that runs, with no arguments, when Execute is called.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ICommand
    {
        void Execute();
    }
}
