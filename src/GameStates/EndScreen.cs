/*
 * Shows the closing "The End" screen: the constructor restores player one's lives, score, fish
 * count and Gollum to their starting values, then builds a HUD with a title, a quit prompt and the
 * level name. Only an end-screen keyboard controller is registered, and it is not connected to the
 * level, so Update just polls that controller while the level stays still. Draw shows the HUD
 * alone on black instead of the level.
 */
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Players;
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
            player.Lives = PlayerConfig.STARTING_LIVES;
            player.Score = PlayerConfig.STARTING_SCORE;
            player.FishCount = PlayerConfig.STARTING_FISH;

            // Splitting on whitespace and dropping empty pieces collapses runs of spaces and trims
            // the ends; for example "  A   B " becomes "A B".
            var levelNameDisplayed = string.Join(" ", System.Array.FindAll(Level.Name.Split(), obj => obj.Length > 0));

            hud = new Hud(Level.Camera);
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.GAME_OVER_OR_WON_Y, "The End", Level.Camera.ViewportSize, GameStateUtility.StringData.LARGE_SCALE));
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.RETRY_OR_QUIT_Y, "Press ESCAPE to quit", Level.Camera.ViewportSize, GameStateUtility.StringData.SMALL_SCALE));
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.LEVEL_NAME_Y, levelNameDisplayed, Level.Camera.ViewportSize, GameStateUtility.StringData.SMALL_SCALE));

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
