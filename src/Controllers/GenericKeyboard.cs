namespace HuntForTheOneRing.Controllers
{
    using System.Collections.Generic;
    using System.Linq;
    using Commands;
    using Interfaces;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// A class that maps keyboard inputs to in-game actions via commands.
    /// </summary>
    internal abstract class GenericKeyboard : IController, IUpdatable
    {
        /// <summary>
        /// A constant value that enables debug keys if true.
        /// </summary>
        protected const bool USE_DEBUG_KEYS = true;

        /// <summary>
        /// A dictionary containing key mappings for keys that are pressed.
        /// </summary>
        protected IDictionary<Keys, ICommand> keyPressMappings;

        /// <summary>
        /// A dictionary containing key mappings for keys that were released.
        /// </summary>
        protected IDictionary<Keys, ICommand> keyReleaseMappings;

        /// <summary>
        /// A dictionary containing key mappings for keys that are pressed once.
        /// </summary>
        protected IDictionary<Keys, ICommand> keySinglePressMappings;

        /// <summary>
        /// An array containing the previously pressed keys.
        /// </summary>
        protected Keys[] previouslyPressedKeys;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericKeyboard"/> class.
        /// </summary>
        protected GenericKeyboard()
        {
            keyPressMappings = new Dictionary<Keys, ICommand>();
            keyReleaseMappings = new Dictionary<Keys, ICommand>();
            keySinglePressMappings = new Dictionary<Keys, ICommand>();
            // Seeding with the keys held now stops a key already down at construction from firing
            // a single-press command on the first Update.
            previouslyPressedKeys = Keyboard.GetState().GetPressedKeys();
        }

        /// <summary>
        /// Registers all mappings between keyboard action and in-game commands.
        /// </summary>
        public virtual void RegisterAllCommands()
        { }

        /// <summary>
        /// Unregisters all keyboard action-in-game command mappings.
        /// </summary>
        public void UnregisterAllCommands()
        {
            keyPressMappings = new Dictionary<Keys, ICommand>();
            keyReleaseMappings = new Dictionary<Keys, ICommand>();
            keySinglePressMappings = new Dictionary<Keys, ICommand>();

            // The snapshot is retaken so keys held at this moment are not treated as new presses
            // once commands are registered again.
            previouslyPressedKeys = Keyboard.GetState().GetPressedKeys();
        }

        /// <summary>
        /// Updates the keyboard's internal state without invoking commands.
        /// </summary>
        public void UpdateWithoutActivating()
        {
            // Keeping the snapshot current while commands are not dispatched avoids a burst of
            // single-press and release commands when normal updates resume.
            previouslyPressedKeys = Keyboard.GetState().GetPressedKeys();
        }

        /// <summary>
        /// Runs keyboard controller specific update code.
        /// </summary>
        /// <param name="gameTime">A snapshot of the time passed since the last time Update was called.</param>
        public virtual void Update(GameTime gameTime)
        {
            var currentKeyboardState = Keyboard.GetState();
            var pressedKeys = currentKeyboardState.GetPressedKeys();

            // Press mappings fire on every frame a key is held. Single-press mappings fire only on
            // the frame the key goes from up to down.
            foreach (Keys key in pressedKeys)
            {
                // A key present in both dictionaries runs both commands in the same frame, the
                // press mapping first.
                if (keyPressMappings.ContainsKey(key))
                {
                    keyPressMappings[key].Execute();
                }
                if (keySinglePressMappings.ContainsKey(key) && !previouslyPressedKeys.Contains(key))
                {
                    keySinglePressMappings[key].Execute();
                }
            }

            // A release command fires once, on the first frame a key that was down is up.
            foreach (Keys prevKey in previouslyPressedKeys)
            {
                if (keyReleaseMappings.ContainsKey(prevKey) && !pressedKeys.Contains(prevKey))
                {
                    keyReleaseMappings[prevKey].Execute();
                }
            }

            // This must stay last, because every check above compares against the previous frame's
            // keys.
            previouslyPressedKeys = pressedKeys;
        }
    }
}
