/*
 * Sprite that stretches the source region picked by the inherited texture manager and index to
 * fill whatever screen rectangle it is given.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites
{
    internal class ScalingTopLeftAlignedSprite : TopLeftAlignedSprite
    {
        public ScalingTopLeftAlignedSprite(ITextureManager textureManager) : base(textureManager)
        {
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha)
        {
            Rectangle sourceLocation = textureManager.GetSourceRectangle(textureIndex);
            // Passing a destination rectangle rather than a position makes SpriteBatch scale the
            // source region to that rectangle's width and height, tinted by alpha.
            spriteBatch.Draw(textureManager.Texture, screenLocation, sourceLocation, alpha);
        }
    }
}
