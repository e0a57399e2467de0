/*
 * Binds Gollum's actions to keyboard keys looked up through GameConfig, spreading them over the
 * three mapping tables that GenericKeyboard.Update reads each frame.
 */
namespace HuntForTheOneRing.Controllers
{
    using Commands;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// A keyboard implementation of the <see cref="GenericKeyboard"/>.
    /// </summary>
    internal class KeyboardController : GenericKeyboard
    {
        /// <summary>
        /// Registers all mappings between keyboard action and in-game commands.
        /// </summary>
        public override void RegisterAllCommands()
        {
            // Releasing any movement or action key halts Gollum; if two default keys resolve to
            // the same configured key within one table, Dictionary.Add throws.
            keyReleaseMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Down), new GollumHaltCommand());
            keyReleaseMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Right), new GollumHaltCommand());
            keyReleaseMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Left), new GollumHaltCommand());
            keyReleaseMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.X), new GollumHaltCommand());
            keyReleaseMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Z), new GollumHaltCommand());

            // Press mappings run on every frame the key stays held.
            keyPressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Down), new GollumDownCommand());
            keyPressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Right), new GollumRightCommand());
            keyPressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Left), new GollumLeftCommand());
            keyPressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.X), new GollumSprintAndShootCommand());

            // Jump and pause are single-press bindings, so a held key fires them only on the frame
            // it goes down.
            keySinglePressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Z), new GollumUpCommand());
            keySinglePressMappings.Add(GameConfig.Instance.GetKeyBoundTo(Keys.Escape), new PauseCommand());
        }
    }
}
