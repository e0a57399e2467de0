/*
 * Keyboard controller for the game-over screen; it binds an Escape press to restarting the world.
 */
using HuntForTheOneRing.Commands;
using Microsoft.Xna.Framework.Input;

namespace HuntForTheOneRing.Controllers
{
    class GameOverKeyboardController : GenericKeyboard
    {
        public override void RegisterAllCommands()
        {
            keyPressMappings.Add(Keys.Escape, new RestartWorldCommand());
        }
    }
}
