using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace HuntForTheOneRing
{
    /// A singleton that represents the game's configurations.
    internal class GameConfig
    {
        private static readonly GameConfig instance = new GameConfig();
        internal const string FONT = "MarioFont";
        internal const string CONTENT_ROOT_DIR = "Content";
        internal const int PREFERRED_FPS = 30;

        private IDictionary<Keys, Keys> keyBindings;

        /// The singleton instance of GameConfig.
        /// <value>The singleton instance of GameConfig.</value>
        public static GameConfig Instance => instance;

        private GameConfig()
        {
            keyBindings = new Dictionary<Keys, Keys>();
        }

        /// Gets the key the supplied key is bound to.
        /// <param name="key">The key bound to another key.</param>
        /// <returns>The key bound to the supplied key.</returns>
        public Keys GetKeyBoundTo(Keys key)
        {
            // An unbound key maps to itself, so an empty binding table leaves every key unchanged.
            if (!keyBindings.ContainsKey(key))
            {
                return key;
            }

            return keyBindings[key];
        }

        /// Sets the key bindings.
        /// <param name="newKeyBindings">The new key bindings.</param>
        public void SetKeyBindings(IDictionary<Keys, Keys> newKeyBindings)
        {
            // Stores the given dictionary itself, not a copy, so later changes by the caller
            // affect lookups. A null here makes GetKeyBoundTo throw.
            keyBindings = newKeyBindings;
        }
    }
}
