/*
 * Keyboard controller for the end screen; its only binding sends an Escape press back to the title
 * screen.
 */
namespace HuntForTheOneRing.Controllers
{
    using Commands.LevelCommands;
    using Microsoft.Xna.Framework.Input;

    internal class EndScreenKeyboardController : GenericKeyboard
    {
        public override void RegisterAllCommands()
        {
            keyPressMappings.Add(Keys.Escape, new ReturnToTitleScreenCommand());
        }
    }
}
