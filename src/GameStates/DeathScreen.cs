using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    /// <summary>
    /// Shown between lives; after DEATH_SCREEN_TIME it resets the level and returns to ActiveWorld.
    /// </summary>
    class DeathScreen : GameState
    {
        private readonly Vector2 MID_HEADER = new Vector2(GameStateUtility.PositionData.GOLLUM_X, GameStateUtility.PositionData.GOLLUM_Y); //X and Y coordinates for the header graphic for the screen

        private ISprite gollum;
        private IHud hud;

        //takes as argument the number of lives remaining to pass to the hud component
        public DeathScreen(int Lives) : base(Color.Black)
        {
            // Scheduled in the constructor, so the screen lasts a fixed time whatever input
            // arrives.
            TimeHelper.Instance.DoActionAfterTime(Reset, GameStateUtility.CutsceneTimer.DEATH_SCREEN_TIME);
            // Always shows the small right-facing idle texture, whatever state Gollum died in.
            gollum = new BottomCenterAlignedSprite(GollumManagerFactory.Instance.GetTexture("Small", "RightIdle"));
            ReinitializeHud(Lives);
            Controllers = new IController[] {}; //initial value set to clear out any weirdness hanging around
        }

        public override void Update(GameTime gameTime)
        {
            hud.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // the death screen always uses a black background
            Graphics.Clear(Color.Black);

            // PointClamp keeps the pixel art sharp when scaled. The camera transform is applied to
            // everything in this batch, the HUD included.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, Level.Camera.Transform);
            // Positioned from the camera viewport point so the sprite stays inside the current
            // view.
            gollum.Draw(spriteBatch, new Rectangle(Level.Camera.Viewport.ToPoint(), MID_HEADER.ToPoint()));
            hud.Draw(spriteBatch);
            spriteBatch.End();
        }

        //called after the time wait, sets up for level to get played over
        private void Reset()
        {
            // The level is reset before switching state, so ActiveWorld starts on a fresh level.
            new ResetCurrentLevelCommand().Execute();
            Game1.Instance.gameState = new ActiveWorld();
        }

        private void ReinitializeHud(int lives)
        {
            var viewX = (int)Level.Camera.ViewportSize.X;
            // D2 pads to two digits: 3 gives "X 03", 12 gives "X 12", and 100 gives "X 100".
            string lifeCount = $"X {lives:D2}";

            // A new HUD is built every time, taking the lives count as a parameter because it has
            // already been decremented.
            hud = new Hud(Level.Camera);
            // Each X position is a fraction of the viewport width; with an 800-pixel view, a 0.25
            // fraction gives x = 200.
            hud.AddComponent(new HudFishTally(StateFont, new Point((int)(HudHelper.TALLY_POS * viewX), HudHelper.Y_MARGIN), Game1.Instance.Players[PlayerIndex.One]));
            hud.AddComponent(new HudPlayerScore(StateFont, new Point((int)(HudHelper.SCORE_POS * viewX), HudHelper.Y_MARGIN), Game1.Instance.Players[PlayerIndex.One])); //31.25% and 6.25% are percentages of the screen width needed to center this
            hud.AddComponent(new HudLevel(StateFont, new Point((int)(HudHelper.LEVEL_NAME_POS * viewX), HudHelper.Y_MARGIN)));
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.REMAINING_LIFE_HEIGHT, lifeCount, Level.Camera.ViewportSize)); //here we're using HudCenteredText since it is centered on the x
            // Shows the current level's name, so the player sees which level will restart.
            hud.AddComponent(new HudCenteredText(StateFont, GameStateUtility.PositionData.DEATH_SCREEN_LEVEL_NAME_HEIGHT, Game1.Instance.Level.Name, Level.Camera.ViewportSize)); //also centered on the x
        }
    }
}
