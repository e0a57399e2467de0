using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    internal class ColumnAnimatedTextureManager : AnimatedTextureManager
    {
        /// Initializes a new instance of the <see cref="ColumnAnimatedTextureManager"/> class.
        /// <param name="texture">The texture.</param>
        /// <param name="selection">A rectangle representing what part of the texture is selected.</param>
        /// <param name="columnCount">The number of columns of animations in the texture.</param>
        /// <param name="rowCount">THe number of rows of animations int he texture.</param>
        public ColumnAnimatedTextureManager(Texture2D texture, Rectangle selection, int columnCount, int rowCount)
            : base(texture, selection, columnCount, rowCount) {}

        /// Gets the source rectangle of the animation, starting from the top left and moving top to bottom and left to right.
        /// <param name="index">The index of the animation</param>
        /// <returns>A rectangle representing the appropriate part of the textures for the animation.</returns>
        public override Rectangle GetSourceRectangle(int index)
        {
            // Frames run down each column before moving to the next: with rowCount 3, index 4
            // gives column 1, row 1. Index is not bounds-checked, so TextureCount or more lands
            // outside the selection.
            int column = index / rowCount;
            int row = index % rowCount;
            int x = column * singleTextureWidth + selection.Location.X;
            int y = row * singleTextureHeight + selection.Location.Y;
            return new Rectangle(x, y, singleTextureWidth, singleTextureHeight);
        }
    }
}
