/*
 * Keyboard controller for the pause state. It unpauses on whatever key the config binds to Escape
 * and runs a caller-supplied action on Enter, both as single-press bindings.
 */
using System;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Commands.SpecialCommand;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework.Input;

namespace HuntForTheOneRing.Controllers
{
    /// <summary>
    /// Keyboard controller to handle pause state events.
    /// </summary>
    internal class KeyboardPauseController : GenericKeyboard
    {
        private readonly IGameState stateClass;
        private readonly Action buttonPress;

        public KeyboardPauseController(IGameState state, Action buttonPress)
        {
            stateClass = state;
            this.buttonPress = buttonPress;
        }

        public override void RegisterAllCommands()
        {
            // Escape is passed through the config's key bindings, so a remapped pause key also
            // unpauses.
            keySinglePressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Escape), new UnpauseCommand(stateClass));
            // Enter is used directly, without the bindings lookup, and wrapped in a LambdaCommand
            // so the stored action runs as a command.
            keySinglePressMappings.Add(Keys.Enter, new LambdaCommand(buttonPress));
        }
    }
}
