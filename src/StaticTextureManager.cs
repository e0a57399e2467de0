using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    /// <summary>
    /// A texture manager that holds a non animated texture.
    /// </summary>
    internal class StaticTextureManager : ITextureManager
    {
        /// <summary>
        /// The whole selection is the single frame. Nothing is divided into a grid, unlike the
        /// animated managers.
        /// </summary>
        private readonly Rectangle sourceRectangle;

        /// Implements the <see cref="ITextureManager.Texture"/> property.
        /// <value>The full texture.</value>
        public Texture2D Texture { get; private set; }

        /// Implements the <see cref="ITextureManager.TextureCount"/> property.
        /// <value>The number of animations in the texture. Never more than 1.</value>
        public int TextureCount => 1;

        /// Initializes an instance of the <see cref="StaticTextureManager"/> class.
        /// <param name="texture">The texture.</param>
        /// <param name="selection">The rectangle representing what part of the texture is to be selected.</param>
        public StaticTextureManager(Texture2D texture, Rectangle selection)
        {
            Texture = texture;
            sourceRectangle = selection;
        }

        /// Implements the <see cref="ITextureManager.GetSourceRectangle(int)"/> method.
        /// <param name="index">Unused inside of this class. Will never get used, since this class has only 1 animation (itself).</param>
        /// <returns>A rectangle representing the appropriate part of the textures for the animation.</returns>
        public Rectangle GetSourceRectangle(int index)
        {
            // The index is ignored. Every call returns the selection given to the constructor, so
            // any index, even out of range, gives the same rectangle.
            return sourceRectangle;
        }
    }
}
