/*
 * Shared base for title-screen states. The constructor builds a camera sized to the graphics
 * viewport, a single keyboard controller with key bindings turned off, and a HUD bound to that
 * camera. Draw clears the screen, then draws the subclass's content through GameStateSpecificDraw
 * followed by the HUD in one camera-transformed batch. Update advances the HUD and then every
 * controller in Controllers.
 */
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Cameras;
using HuntForTheOneRing.HeadsUpDisplay;

namespace HuntForTheOneRing.TitleScreen
{
    internal abstract class AbstractTitleGameState : IGameState
    {
        protected readonly CustomizableKeyboard controller;
        // only one controller, because this isn't the game state, and does not handle controls.

        protected readonly IHud UI;
        protected readonly GraphicsDevice graphics;
        protected readonly ICamera camera;
        public IController[] Controllers { get; set; }

        protected Vector2 ViewportSize => camera.ViewportSize;

        protected AbstractTitleGameState(GraphicsDevice graphics)
        {
            Vector2 size = graphics.Viewport.Bounds.Size.ToVector2();
            camera = new CenterAligningCamera(size, new Rectangle(Point.Zero, size.ToPoint()));

            this.graphics = graphics;
            controller = new CustomizableKeyboard()
            {
                UseKeyBindings = false
            };

            this.Controllers = new IController[]
            {
                controller
            };

            UI = new Hud(camera);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            graphics.Clear(Color.CornflowerBlue);
            // Point-clamp sampling keeps scaled sprites from being blurred, and the camera
            // transform puts everything drawn in this batch, the HUD included, in camera space.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null,
                camera.Transform);
            // Deferred sorting draws in call order, so the HUD is drawn after the subclass content
            // and appears on top of it.
            GameStateSpecificDraw(spriteBatch);
            UI.Draw(spriteBatch);
            spriteBatch.End();
        }

        public virtual void Update(GameTime gameTime)
        {
            UI.Update(gameTime);
            foreach (IController controller in this.Controllers)
            {
                controller.Update(gameTime);
            }
        }

        protected virtual void GameStateSpecificDraw(SpriteBatch spriteBatch) { }
    }
}
