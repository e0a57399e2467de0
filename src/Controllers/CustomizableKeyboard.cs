/*
 * Lets callers attach press and release commands to keys while the game runs. Each key can first
 * be remapped through the game config's key bindings, then stored in the keyboard mappings it
 * inherits.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework.Input;

namespace HuntForTheOneRing.Controllers
{
    /// <summary>Keyboard controller that is easily modified with key bindings defined in the game config manager.</summary>
    class CustomizableKeyboard : GenericKeyboard
    {
        public void AddKeyBinding(ICommand pressCommand, ICommand releaseCommand, bool singlePress, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                // When UseKeyBindings is true (the default), the key is replaced by the key the
                // config binds to it, so both commands land on the remapped key; set it false
                // before calling to store the raw keys.
                Keys value = UseKeyBindings ? GameConfig.Instance.GetKeyBoundTo(key) : key;

                // singlePress picks which inherited map gets the press command; the release
                // command is stored either way.
                if (singlePress)
                    keySinglePressMappings.Add(value, pressCommand);
                else
                    keyPressMappings.Add(value, pressCommand);

                keyReleaseMappings.Add(value, releaseCommand);
            }
        }

        public bool UseKeyBindings { get; set; } = true;
    }
}
