using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.LevelCommands
{
    /// <summary>
    /// Leaves whatever is running and goes back to the title screen.
    /// </summary>
    internal class ReturnToTitleScreenCommand : ICommand
    {
        public void Execute()
        {
            Game1.Instance.DisplayTitleScreen();
        }
    }
}
