/*
 * Game state for a sublevel that points the camera at the sublevel's camera position, registers
 * keyboard and gamepad controllers and connects them to the level, and plays the underworld theme.
 * Level.Update runs the world each frame.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    internal class SubLevel : GameState
    {
        public string SubLevelID { get; }
        public SubLevel(string sublevelID) : base(Color.Black)
        {
            SubLevelID = sublevelID;
            Level.Camera.Viewport = Level.Sublevels[sublevelID]["camera"].ToVector2();
            Controllers = new IController[]
            {
                new KeyboardController(),
                new GamepadController(PlayerIndex.One)
            };

            // These are registered and connected once here; nothing in this class disconnects
            // them.
            foreach (var controller in Controllers)
            {
                controller.RegisterAllCommands();
                Level.ConnectController(controller);
            }

            AudioManager.Instance.PlayBackground("underworld");
        }

        public override void Update(GameTime gameTime)
        {
            Level.Update(gameTime);
        }
    }
}
