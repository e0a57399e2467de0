/*
 * Base class for gamepad controllers that polls one player's pad and runs commands mapped to
 * button presses and releases. Subclasses fill the two protected mapping dictionaries in
 * RegisterAllCommands. Each Update reads the buttons held now and runs the press command of every
 * held button. It then runs the release command of every button that was held at the last poll but
 * is up now. Finally it stores the current set for the next comparison.
 */
namespace HuntForTheOneRing.Controllers
{
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using System.Collections.Generic;

    /// <summary>
    /// Gamepad supporting multiple commands at one time
    /// </summary>
    internal abstract class GenericGamepad : IController
    {
        private readonly PlayerIndex playerIndex;

        protected IDictionary<GamePadButtons, ICommand> buttonPressMappings;
        protected IDictionary<GamePadButtons, ICommand> buttonReleaseMappings;

        /// <summary>
        /// Buttons that were down at the last poll; Update compares the current buttons against
        /// this to find releases.
        /// </summary>
        private IList<GamePadButtons> previouslyPressedButtons;

        /// <summary>
        /// Maps each supported button to a lambda that reads its state from a GamePadState. A
        /// button with no entry here is never reported as pressed, so a new enum value also needs
        /// an entry.
        /// </summary>
        private static IDictionary<GamePadButtons, CheckButtonState> buttonCheckingMappings =
            new Dictionary<GamePadButtons, CheckButtonState>()
            {
                { GamePadButtons.DPadDown, state => state.DPad.Down },
                { GamePadButtons.DPadLeft, state => state.DPad.Left },
                { GamePadButtons.DPadRight, state => state.DPad.Right },
                { GamePadButtons.A, state => state.Buttons.A },
                { GamePadButtons.B, state => state.Buttons.B },
                { GamePadButtons.Start, state => state.Buttons.Start }
            };

        protected enum GamePadButtons
        {
            DPadLeft,
            DPadRight,
            DPadDown,
            A,
            B,
            Start
        }

        protected GenericGamepad(PlayerIndex player)
        {
            playerIndex = player;

            buttonPressMappings = new Dictionary<GamePadButtons, ICommand>();
            buttonReleaseMappings = new Dictionary<GamePadButtons, ICommand>();

            // Seeded from the pad's current state, so a button already held now counts as
            // previously pressed, and its release command runs when it is let go in a later
            // Update.
            previouslyPressedButtons = GetPressedGamepadButtons(GamePad.GetState(playerIndex));
        }

        public void UnregisterAllCommands()
        {
            buttonPressMappings = new Dictionary<GamePadButtons, ICommand>();
            buttonReleaseMappings = new Dictionary<GamePadButtons, ICommand>();

            // Clearing the maps also reseeds the held set from the pad, with the same effect as in
            // the constructor.
            previouslyPressedButtons = GetPressedGamepadButtons(GamePad.GetState(playerIndex));
        }

        public abstract void RegisterAllCommands();

        /// <summary>
        /// Executes any commands involving buttons that have been pressed within game state's update method.
        /// </summary>
        /// <param name="gameTime">State of time relative to elapsed real-time and in-game time</param>
        public void Update(GameTime gameTime)
        {
            IList<GamePadButtons> pressedButtons = GetPressedGamepadButtons(GamePad.GetState(playerIndex));

            foreach (GamePadButtons pressed in pressedButtons)
            {
                // A press command runs on every Update while its button stays down, not only on
                // the first frame.
                if (buttonPressMappings.TryGetValue(pressed, out ICommand pressCommand))
                {
                    pressCommand.Execute();
                }
            }

            foreach (GamePadButtons pressed in previouslyPressedButtons)
            {
                // A release fires once, for a button that was down last poll and is up now. For
                // example, if Start was held last frame and is not held now, its release command
                // runs.
                if (!pressedButtons.Contains(pressed) && buttonReleaseMappings.TryGetValue(pressed, out ICommand releaseCommand))
                {
                    releaseCommand.Execute();
                }
            }

            previouslyPressedButtons = pressedButtons;
        }

        /// <summary>
        /// Refreshes the remembered held set without running any command, so the next Update
        /// compares against the pad as it is now.
        /// </summary>
        public void UpdateWithoutActivating()
        {
            previouslyPressedButtons = GetPressedGamepadButtons(GamePad.GetState(playerIndex));
        }

        private static IList<GamePadButtons> GetPressedGamepadButtons(GamePadState gamePad)
        {
            List<GamePadButtons> list = new List<GamePadButtons>();

            // Iterates the checker table rather than the enum, so only its six buttons can ever
            // appear in the list.
            foreach(GamePadButtons button in buttonCheckingMappings.Keys)
            {
                if(buttonCheckingMappings[button](gamePad) == ButtonState.Pressed)
                {
                    list.Add(button);
                }
            }

            return list;
        }
    }
}
