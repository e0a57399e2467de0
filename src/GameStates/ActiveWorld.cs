/*
 * Runs normal play: the constructor resets the camera's vertical viewport to zero and wires a
 * keyboard and a player-one gamepad controller into the level, and each Update hands all work to
 * the level.
 */
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    /// <summary>
    /// The main game state for running levels
    /// </summary>
    internal class ActiveWorld : GameState
    {
        public ActiveWorld() : base()
        {
            // Only Y is reset; the camera keeps its horizontal scroll.
            Level.Camera.Viewport = new Vector2(Level.Camera.Viewport.X, 0);

            Controllers = new IController[]
            {
                new KeyboardController(),
                new GamepadController(PlayerIndex.One)
                
            };
            foreach (IController controller in Controllers)
            {
                controller.RegisterAllCommands();
                Level.ConnectController(controller);
            }
        }

        public override void Update(GameTime gameTime)
        {
            Level.Update(gameTime);
        }
    }
}
