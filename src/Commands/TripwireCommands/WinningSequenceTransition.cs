/*
 * Replaces the current game state with a new winning sequence each time it is executed.
 */
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.TripwireCommands
{
    internal class WinningSequenceTransition : ICommand
    {
        public void Execute()
        {
            Game1.Instance.gameState = new WinningSequence();
        }
    }
}
