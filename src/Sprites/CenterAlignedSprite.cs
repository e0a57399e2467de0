/*
 * Draws the current frame at its own size, centred on the centre of the screen location; the
 * location's size matters only for finding that centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites
{
    /// <summary>
    /// A sprite whose frame is drawn centred on the screen location.
    /// </summary>
    internal class CenterAlignedSprite : TopLeftAlignedSprite
    {
        public CenterAlignedSprite() : this(new TextureManagement.NullTextureManager())
        {
        }

        public CenterAlignedSprite(ITextureManager textureManager) : base(textureManager)
        {
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha)
        {
            Rectangle sourceLocation = textureManager.GetSourceRectangle(textureIndex);
            // Integer halves round down: a 5 by 3 frame over a location centred at (10, 10) gets
            // its top left at (8, 9). A zero-size location centres the frame on its position.
            Point topLeft = screenLocation.Center - new Point(sourceLocation.Width / 2, sourceLocation.Height / 2);
            spriteBatch.Draw(textureManager.Texture, new Rectangle(topLeft, sourceLocation.Size), sourceLocation, alpha);
        }
    }
}
