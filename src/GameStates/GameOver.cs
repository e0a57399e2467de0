/*
 * Game-over screen that resets player one's lives, score and fish to their starting values and
 * shows GAME OVER with a retry prompt on black. The keyboard controller exists from the start and
 * is updated every frame. Its commands are registered and connected to the level only when the
 * SoundTrigger timer fires, together with the game-over bark.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Players;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    internal class GameOver : GameState
    {
        private readonly IHud hud;
        public GameOver() : base(Color.Black)
        {
            TimeHelper.Instance.DoActionAfterTime(SoundTrigger, GameStateUtility.CutsceneTimer.SOUND_TRIGGER);

            var player = Game1.Instance.Players[PlayerIndex.One];
            player.Lives = PlayerConfig.STARTING_LIVES;
            player.Score = PlayerConfig.STARTING_SCORE;
            player.FishCount = PlayerConfig.STARTING_FISH;

            hud = new Hud(Level.Camera);
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.GAME_OVER_OR_WON_Y, "GAME OVER", Level.Camera.ViewportSize, GameStateUtility.StringData.LARGE_SCALE));
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.RETRY_OR_QUIT_Y, "Press ESCAPE to retry", Level.Camera.ViewportSize, GameStateUtility.StringData.SMALL_SCALE));
            Controllers = new[]
            {
                (IController)new GameOverKeyboardController()
            };
        }

        public override void Update(GameTime gameTime)
        {
            foreach (var controller in Controllers)
            {
                controller.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The background is cleared every frame, so the screen holds only the HUD text.
            Graphics.Clear(Color.Black);

            // PointClamp samples the font without smoothing. The transform is the camera that the
            // HUD was built with.
            spriteBatch.Begin(transformMatrix: Level.Camera.Transform, samplerState: SamplerState.PointClamp);
            hud.Draw(spriteBatch);
            spriteBatch.End();
        }

        /// <summary>
        /// Runs once, after SOUND_TRIGGER time, through TimeHelper. Command registration and the
        /// level connection happen only here, not in the constructor.
        /// </summary>
        private void SoundTrigger()
        {
            foreach (var controller in Controllers)
            {
                controller.RegisterAllCommands();
                Level.ConnectController(controller);
            }

            AudioManager.Instance.PlayBark("gameover");
        }
    }
}
