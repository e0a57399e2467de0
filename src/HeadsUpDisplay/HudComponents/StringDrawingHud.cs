/*
 * Base HUD element that draws one string in white at its position, offset by the camera point
 * passed in. Subclasses set TextToDraw, usually in Update, and may change position or scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    /// <summary>
    /// a general Hud element for drawing strings
    /// subclass this to create full elements
    /// </summary>
    internal abstract class StringDrawingHud : IHudComponent
    {
        protected readonly SpriteFont font;
        protected Point position;
        protected string TextToDraw;
        protected float scale;

        protected StringDrawingHud(SpriteFont font, Point position)
        {
            this.position = position;
            this.font = font;
            // Starts empty, so nothing is visible until a subclass sets the text.
            this.TextToDraw = string.Empty;
            this.scale = HudHelper.HUD_COMP_SCALE;
        }

        public virtual void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            // Newlines in TextToDraw split the text over several lines.
            spriteBatch.DrawString(font, TextToDraw, (relativePosition + position).ToVector2(), Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public virtual void Update(GameTime gameTime) { }
    }
}
