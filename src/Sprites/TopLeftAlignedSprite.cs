/*
 * Keeps a texture manager and the current frame index. Draw asks the manager for that frame's
 * source rectangle, UpdateTexture steps the index, and subclasses override the three-argument Draw
 * to place the frame elsewhere while reusing both fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites
{
    /// <summary>
    /// A sprite that draws the current frame of its texture at the top left of the screen location, at the frame's own size.
    /// </summary>
    internal class TopLeftAlignedSprite : ISprite
    {
        protected ITextureManager textureManager;
        protected int textureIndex;

        public TopLeftAlignedSprite(ITextureManager textureManager)
        {
            this.textureManager = textureManager;
        }

        public virtual void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha)
        {
            Rectangle sourceLocation = textureManager.GetSourceRectangle(textureIndex);
            spriteBatch.Draw(textureManager.Texture, new Rectangle(screenLocation.Location, sourceLocation.Size), sourceLocation, alpha);
        }

        public void Draw(SpriteBatch spriteBatch, Rectangle screenLocation)
        {
            Draw(spriteBatch, screenLocation, Color.White);
        }

        public void UpdateTexture()
        {
            // Wraps to zero after the last frame: with 4 frames the index runs 0, 1, 2, 3, 0.
            textureIndex = (textureIndex + 1) % textureManager.TextureCount;
        }

        public void ChangeTextureManager(ITextureManager textureManager)
        {
            this.textureManager = textureManager;
            // Keeps the index within the new manager's frame count: index 5 with 3 frames becomes
            // 2.
            textureIndex %= textureManager.TextureCount;
        }
    }
}
