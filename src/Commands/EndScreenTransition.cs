namespace HuntForTheOneRing.Commands
{
    using GameStates;
    using Interfaces;

    /// <summary>
    /// A command to end the level and show the end screen.
    /// </summary>
    internal class EndScreenTransition : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Replacing the game state ends the level; the end screen takes over.
            Game1.Instance.gameState = new EndScreen();
        }
    }
}
