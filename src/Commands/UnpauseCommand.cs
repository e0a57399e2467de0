namespace HuntForTheOneRing.Commands
{
    using HuntForTheOneRing.Audio;
    using Interfaces;

    /// <summary>
    /// A command to resume the game in the state that was paused.
    /// </summary>
    internal class UnpauseCommand : ICommand
    {
        /// <summary>
        /// The state that was paused.
        /// </summary>
        private IGameState pausedState;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnpauseCommand"/> class.
        /// </summary>
        /// <param name="pausedState">The state that was paused.</param>
        public UnpauseCommand(IGameState pausedState)
        {
            this.pausedState = pausedState;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // ResumeBackground is static and resumes the shared media player before the saved
            // state is put back.
            AudioManager.ResumeBackground();

            // Assigning the saved state is the whole unpause.
            Game1.Instance.gameState = pausedState;
        }
    }
}
