namespace HuntForTheOneRing.Commands
{
    using GameStates;
    using HuntForTheOneRing.Audio;
    using Interfaces;

    /// <summary>
    /// A command to pause the game, keeping the paused state to return to.
    /// </summary>
    internal class PauseCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Background music is paused, then the pause bark plays.
            AudioManager.PauseBackground();
            AudioManager.Instance.PlayBark(GameSounds.Barks.PAUSE);

            // The running state is wrapped in PauseState.
            Game1.Instance.gameState = new PauseState(Game1.Instance.gameState);
        }
    }
}
