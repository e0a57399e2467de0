using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites
{
    /// <summary>
    /// A sprite whose frame stands on the bottom centre of the screen location, so a frame taller than its hitbox stands on the ground.
    /// </summary>
    internal class BottomCenterAlignedSprite : TopLeftAlignedSprite
    {
        public BottomCenterAlignedSprite() : this(new TextureManagement.NullTextureManager())
        {
        }

        public BottomCenterAlignedSprite(ITextureManager textureManager) : base(textureManager)
        {
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha)
        {
            Rectangle sourceLocation = textureManager.GetSourceRectangle(textureIndex);
            // Example: frame 20x30 and location (100,50,40,40) give centre x 120 and bottom 90, so
            // top-left (110,60). Odd widths round down.
            Point topLeft = new Point(screenLocation.Center.X - sourceLocation.Width / 2, screenLocation.Bottom - sourceLocation.Height);
            spriteBatch.Draw(textureManager.Texture, new Rectangle(topLeft, sourceLocation.Size), sourceLocation, alpha);
        }
    }
}
