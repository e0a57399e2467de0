/*
 * Each member does nothing, so callers can draw, animate and swap textures on it without a null
 * check.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites
{
    /// <summary>
    /// A sprite that draws nothing.
    /// </summary>
    internal class NullSprite : ISprite
    {
        public void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha)
        {
        }

        public void Draw(SpriteBatch spriteBatch, Rectangle screenLocation)
        {
        }

        public void UpdateTexture()
        {
        }

        /// <summary>
        /// The given manager is ignored, so later draws still show nothing.
        /// </summary>
        public void ChangeTextureManager(ITextureManager textureManager)
        {
        }
    }
}
