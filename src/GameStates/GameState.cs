/*
 * Base for each screen the game switches between: the constructor captures player one's Gollum,
 * the current level, the graphics device and the game font from the game singleton, and starts
 * with no controllers. Subclasses implement Update; the default Draw clears to the chosen
 * background and draws the level through the camera transform.
 */
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    // Defines all the common properties of a GameState
    internal abstract class GameState : IGameState
    {
        public IController[] Controllers { get; set; }
        protected readonly GraphicsDevice Graphics;
        protected readonly ILevelManager Level;
        protected readonly SpriteFont StateFont;
        protected readonly IGollum Gollum; // Replaced the hold for Gollum. Just grab the one from the current character class; Player 1.
        private readonly Color background;
        protected GameState(Color? background)
        {
            this.Gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
            this.Level = Game1.Instance.Level;
            this.Graphics = Game1.Instance.GraphicsDevice;
            this.StateFont = Game1.Instance.GameFont;
            this.Controllers = new IController[]{};
            // A null background falls back to the level's own background color; the parameterless
            // constructor takes this path.
            this.background = background ?? Level.LevelBackgroundColor;
        }

        protected GameState() : this(null) { }

        public abstract void Update(GameTime gameTime);

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // sets background to level default
            this.Graphics.Clear(background);

            spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, Level.Camera.Transform);
            Level.Draw(spriteBatch);
            spriteBatch.End();
        }
    }
}
