/*
 * Gamepad controller used while paused; its one binding unpauses the game state it was given.
 */
namespace HuntForTheOneRing.Controllers
{
    using Commands;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// Pauseable Gamepad Controller
    /// </summary>
    internal class GamepadPauseController : GenericGamepad
    {
        private readonly IGameState stateClass;

        public GamepadPauseController(PlayerIndex player, IGameState state) : base(player)
        {
            stateClass = state;
        }

        public override void RegisterAllCommands()
        {
            // The binding is on release, not press, so it fires on the first Update in which Start
            // is up after being down in the previous poll.
            buttonReleaseMappings.Add(GamePadButtons.Start, new UnpauseCommand(stateClass));
        }
    }
}
