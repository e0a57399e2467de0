/*
 * Replaces the current game state with a down-pipe sequence for the given sublevel ID each time it
 * is executed.
 */
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.TripwireCommands
{
    internal class DownPipeTransition : ICommand
    {
        private readonly string sublevelID;

        public DownPipeTransition(string sublevelID)
        {
            this.sublevelID = sublevelID;
        }

        public void Execute()
        {
            Game1.Instance.gameState = new DownPipeSequence(this.sublevelID);
        }
    }
}
