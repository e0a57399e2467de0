using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    /// A texture manager used when no texture is given.
    internal class NullTextureManager : ITextureManager
    {
        /// <summary>
        /// Loaded through Game1's content manager the first time this class is used, so that use
        /// must come after content can be loaded.
        /// </summary>
        private static readonly Texture2D texture = Game1.Instance.Content.Load<Texture2D>("null");

        /// Initializes a new instance of the <see cref="NullTextureManager"/> class.
        public NullTextureManager()
        {
            // Nothing special to do here...
        }

        /// Implements the <see cref="ITextureManager.Texture"/> property.
        /// <value>A texture of a broken image.</value>
        public Texture2D Texture => texture;

        /// Implements the <see cref="ITextureManager.TextureCount"/> property. Should always hold the value of 1.
        /// <value>Should always be 1.</value>
        public int TextureCount { get; } = 1;

        /// Implements the <see cref="ITextureManager.GetSourceRectangle(int)"/> method. Always returns an empty rectangle.
        /// <param name="index">Not used.</param>
        /// <returns>An empty rectangle.</returns>
        public Rectangle GetSourceRectangle(int index)
        {
            // A 0×0 rectangle at the origin, whatever the index.
            return new Rectangle();
        }
    }
}
