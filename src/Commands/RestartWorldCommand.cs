namespace HuntForTheOneRing.Commands
{
    using GameStates;
    using Interfaces;

    /// <summary>
    /// A command to play the current level again from scratch after a game over.
    /// </summary>
    internal class RestartWorldCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            new ResetCurrentLevelCommand().Execute();
            // A new ActiveWorld replaces whatever state was running after the level is rebuilt.
            Game1.Instance.gameState = new ActiveWorld();
        }
    }
}
