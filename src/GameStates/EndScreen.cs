using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    class EndScreen : GameState
    {
        private readonly IHud hud;

        public EndScreen() :  base(Color.Black)
        {
            IPlayer player = Game1.Instance.Players[PlayerIndex.One];
            player.Gollum.Reset();
            player.Lives = 3;
            player.Score = 0;
            player.FishCount = 0;

            var levelNameDisplayed = string.Join(" ", System.Array.FindAll(Level.Name.Split(), obj => obj.Length > 0));

            hud = new Hud(Level.Camera);
            hud.AddComponent(new HudCenteredText(StateFont, 60, "The End", Level.Camera.ViewportSize, 1.5f));
            hud.AddComponent(new HudCenteredText(StateFont, 140, "Press ESCAPE to quit", Level.Camera.ViewportSize, 0.8f));
            hud.AddComponent(new HudCenteredText(StateFont, 170, levelNameDisplayed, Level.Camera.ViewportSize, 0.8f));

            Controllers = new IController[]
            {
                new EndScreenKeyboardController()
            };
            foreach (IController controller in Controllers)
            {
                controller.RegisterAllCommands();
            }
        }

        public override void Update(GameTime gameTime)
        {
            foreach(IController controller in Controllers)
            {
                controller.Update(gameTime);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Graphics.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, Level.Camera.Transform);
            hud.Draw(spriteBatch);
            spriteBatch.End();
        }
    }
}
