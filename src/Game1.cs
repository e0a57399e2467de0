/*
 * Single game instance that holds the players, the levels keyed by file path, the font and the
 * current game state, and forwards each frame's Update and Draw to that state. LoadContent creates
 * the sprite batch, adds player one, loads the font and title-screen content, then shows the title
 * screen, so a state exists before the first frame. Update advances the shared TimeHelper only
 * outside pause and transition states, which freezes delayed actions while those states are shown.
 */
using System;
using System.Collections.Generic;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Levels.Level_Files;
using HuntForTheOneRing.Players;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.TitleScreen;

namespace HuntForTheOneRing
{
    /// This is the main type for your game.
    internal class Game1 : Game
    {
        private static readonly Game1 instance = new Game1();

        public IDictionary<PlayerIndex, IPlayer> Players { get; private set; }

        public IDictionary<string, ILevelManager> Levels { get; private set; }

        public SpriteFont GameFont { get; private set; }

        public ILevelManager Level;
        public IGameState gameState;

        private readonly GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        /// <value>The singleton instance of Game1.</value>
        public static Game1 Instance => instance;

        private Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsFixedTimeStep = true;
            // With a PREFERRED_FPS of 30, each fixed step is about 33.3 ms.
            TargetElapsedTime = TimeSpan.FromSeconds(1.0 / GameConfig.PREFERRED_FPS);

            Levels = new Dictionary<string, ILevelManager>
            {
                {@"Content\Levels\world-1-1.xml", new FileLoadedLevel(@"Content\Levels\world-1-1.xml")},
                {@"Content\Levels\nightmare-world-1-1.xml", new FileLoadedLevel(@"Content\Levels\nightmare-world-1-1.xml")}
            };

            Players = new Dictionary<PlayerIndex, IPlayer>();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            Players.Add(PlayerIndex.One, new GollumPlayer());

            GameFont = Content.Load<SpriteFont>(GameConfig.FONT);
            TitleScreenFactory.Instance.LoadContent(Content);

            // This must come after the font load, because the title screen is built with GameFont.
            DisplayTitleScreen();
        }

        protected override void UnloadContent()
        {
            foreach (ILevelManager manager in Levels.Values)
            {
                manager.UnloadContent();
            }
        }

        protected override void Update(GameTime gameTime)
        {
            if (!(gameState is PauseState) && !(gameState is TransitionState))
            {
                TimeHelper.Instance.Update(gameTime);
            }

            gameState.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            gameState.Draw(spriteBatch);
            base.Draw(gameTime);
        }

        /// Displays the title screen.
        public void DisplayTitleScreen()
        {
            gameState = new TitleScreen.TitleScreen(GameFont, GraphicsDevice, Content, graphics);

            // Clearing the queued delayed actions keeps actions scheduled during a level from
            // firing on the title screen.
            TimeHelper.Instance.Reset();

            // Every player gets the starting lives, score and fish count back for the next run.
            foreach (PlayerIndex index in Players.Keys)
            {
                Players[index].ResetStats();
            }

            // Nothing in Game1 assigns Level, so on the first call from LoadContent it is null and
            // the unload is skipped.
            if (Level != null)
            {
                Level.UnloadContent();
            }
        }
    }
}
