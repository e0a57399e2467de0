using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.TripwireCommands
{
    internal class RightPipeTransition : ICommand
    {
        public void Execute()
        {
            // The sequence reads the sublevel to leave from the state it replaces.
            Game1.Instance.gameState = new RightPipeSequence(Game1.Instance.gameState);
        }
    }
}
