namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to rebuild the current level from its start.
    /// The player's lives, score and fish are kept.
    /// </summary>
    internal class ResetCurrentLevelCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The level is unloaded first, then rebuilt from its start; the player's lives, score
            // and fish are not touched here.
            Game1.Instance.Level.UnloadContent();
            Game1.Instance.Level.BuildLevel();
        }
    }
}
