namespace HuntForTheOneRing.Controllers
{
    using Commands;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A controller implementation for the XBOX 360 gamepad.
    /// </summary>
    internal class GamepadController : GenericGamepad
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GamepadController"/> class.
        /// </summary>
        /// <param name="player">The player index.</param>
        public GamepadController(PlayerIndex player)
            : base(player)
        { }

        /// <summary>
        /// Registers all mappings between gamepad action and in-game commands.
        /// </summary>
        public override void RegisterAllCommands()
        {
            // Press and release are mapped separately. Movement starts on press and a halt follows
            // on release. A has only a press mapping, and Start acts on release.
            buttonReleaseMappings.Add(GamePadButtons.Start, new PauseCommand());
            buttonPressMappings.Add(GamePadButtons.A, new GollumUpCommand());
            buttonPressMappings.Add(GamePadButtons.B, new GollumSprintAndShootCommand());
            buttonReleaseMappings.Add(GamePadButtons.DPadDown, new GollumHaltCommand());
            buttonReleaseMappings.Add(GamePadButtons.DPadLeft, new GollumHaltCommand());
            buttonReleaseMappings.Add(GamePadButtons.DPadRight, new GollumHaltCommand());

            // B sprints and shoots while held and halts Gollum when let go, like the directional
            // buttons. Each halt mapping gets its own command instance.
            buttonReleaseMappings.Add(GamePadButtons.B, new GollumHaltCommand());
            buttonPressMappings.Add(GamePadButtons.DPadDown, new GollumDownCommand());
            buttonPressMappings.Add(GamePadButtons.DPadRight, new GollumRightCommand());
            buttonPressMappings.Add(GamePadButtons.DPadLeft, new GollumLeftCommand());
        }
    }
}
