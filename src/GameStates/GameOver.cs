using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    internal class GameOver : GameState
    {
        private readonly IHud hud;
        public GameOver() : base(Color.Black)
        {
            TimeHelper.Instance.DoActionAfterTime(SoundTrigger, 1.5);

            var player = Game1.Instance.Players[PlayerIndex.One];
            player.Lives = 3;
            player.Score = 0;
            player.FishCount = 0;

            hud = new Hud(Level.Camera);
            hud.AddComponent(new HudCenteredText(StateFont, 60, "GAME OVER", Level.Camera.ViewportSize, 1.5f));
            hud.AddComponent(new HudCenteredText(StateFont, 140, "Press ESCAPE to retry", Level.Camera.ViewportSize, 0.8f));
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
            Graphics.Clear(Color.Black);

            spriteBatch.Begin(transformMatrix: Level.Camera.Transform, samplerState: SamplerState.PointClamp);
            hud.Draw(spriteBatch);
            spriteBatch.End();
        }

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
