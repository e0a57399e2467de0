using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    //HuD Component that draws a fixed string centered horizontally on the screen
    internal class HudCenteredText : StringDrawingHud
    {
        public HudCenteredText(SpriteFont font, int y, string text, Vector2 cameraSize, float scale=1.0f) : base(font, Point.Zero)
        {
            this.scale = scale;
            float width = this.scale * font.MeasureString(text).X;
            // Uses the scaled width, e.g. camera width 800 and text width 200 gives x 300;
            // position is fixed here, so the text is not re-centered later.
            float xPos = (cameraSize.X - width) / 2;
            position = new Point((int)xPos, y);

            TextToDraw = text;
        }
    }
}
