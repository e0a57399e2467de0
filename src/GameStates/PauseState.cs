/*
 * Pause overlay that shows PAUSED and an Exit button bound to ReturnToTitleScreenCommand, and
 * hands the paused state to the keyboard and gamepad pause controllers. The controllers are
 * registered at construction but not connected to the level. Update drives only the HUD and these
 * controllers, so the paused world is neither updated nor redrawn by this state.
 */
using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.TitleScreen;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    internal class PauseState : GameState
    {
        protected bool Drawn;
        private IHud hud;
        public PauseState(IGameState state)
        {
            Drawn = false;
            // The button sits 56 pixels left of the viewport centre. ToPoint truncates the halved
            // size.
            var viewportCenter = (0.5f * Level.Camera.ViewportSize).ToPoint();
            IHudButton exitButton = new TitleScreenButton(StateFont, viewportCenter - new Point(56, 0),
                "Exit", () => TitleScreenFactory.Instance.SelectedButton,
                new ReturnToTitleScreenCommand());

            hud = new Hud(Level.Camera);

            hud.AddComponent(exitButton);
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.PAUSE_TEXT_HEIGHT, "PAUSED", Level.Camera.ViewportSize, 1.0f));
            Controllers = new IController[]
            {
                new KeyboardPauseController(state, exitButton.Press),
                new GamepadPauseController(PlayerIndex.One, state),
            };


            foreach (var controller in Controllers)
            {
                controller.RegisterAllCommands();
            }
        }

        public override void Update(GameTime gameTime)
        {
            hud.Update(gameTime);
            foreach (var controller in Controllers)
            {
                controller.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Drawn limits the overlay to the first Draw call; later calls draw nothing, and
            // nothing in this class resets the flag.
            if (!Drawn)
            {
                spriteBatch.Begin(transformMatrix: Level.Camera.Transform, samplerState: SamplerState.PointClamp);
                hud.Draw(spriteBatch);
                spriteBatch.End();
                Drawn = true;
            }
        }
    }
}
