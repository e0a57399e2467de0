using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    /// An abstract base class representing an animated texture.
    internal abstract class AnimatedTextureManager : ITextureManager
    {
        protected readonly Rectangle selection;
        protected readonly int singleTextureWidth;
        protected readonly int singleTextureHeight;
        protected readonly int columnCount;
        protected readonly int rowCount;

        /// Implements the <see cref="ITextureManager.GetSourceRectangle(int)"/> method.
        /// <param name="index">The index of the animation</param>
        /// <returns>A rectangle representing the appropriate part of the textures for the animation.</returns>
        public abstract Rectangle GetSourceRectangle(int index);

        /// Implements the <see cref="ITextureManager.Texture"/> property.
        /// <value>The full texture contianing all the animations.</value>
        public Texture2D Texture { get; private set; }

        /// Implements the <see cref="ITextureManager.TextureCount"/> property.
        /// <value>The number of animations in the texture.</value>
        public int TextureCount { get; private set; }

        /// Initializes a new instance of the <see cref="AnimatedTextureManager"/> class.
        /// <param name="texture">The texture.</param>
        /// <param name="selection">A rectangle representing what part of the texture is selected.</param>
        /// <param name="columnCount">The number of columns of animations in the texture.</param>
        /// <param name="rowCount">The number of rows of animations in the texture.</param>
        protected AnimatedTextureManager(Texture2D texture, Rectangle selection, int columnCount, int rowCount)
        {
            Texture = texture;
            // Integer division drops leftover pixels. A 100-pixel-wide selection with 3 columns
            // gives 33-pixel frames and leaves 1 pixel unused. A zero column or row count throws
            // DivideByZeroException.
            singleTextureWidth = selection.Width / columnCount;
            singleTextureHeight = selection.Height / rowCount;
            this.columnCount = columnCount;
            this.rowCount = rowCount;
            // Every grid cell counts as a frame, so 4 columns by 2 rows gives 8.
            TextureCount = rowCount * columnCount;
            this.selection = selection;
        }
    }
}
