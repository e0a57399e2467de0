using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    internal class RowAnimatedTextureManager : AnimatedTextureManager
    {
        public RowAnimatedTextureManager(Texture2D texture, Rectangle selection, int columnCount, int rowCount)
            : base(texture, selection, columnCount, rowCount) {}

        /// Gets the source rectangle of the animation, starting from the top left and moving left to right and column to column.
        /// <param name="index">The index of the animation</param>
        /// <returns>A rectangle representing the appropriate part of the textures for the animation.</returns>
        public override Rectangle GetSourceRectangle(int index)
        {
            // Frames run across each row before moving to the next: with columnCount 4, index 5
            // gives column 1, row 1. Index is not bounds-checked.
            int column = index % columnCount;
            int row = index / columnCount;
            int x = column * singleTextureWidth + selection.Location.X;
            int y = row * singleTextureHeight + selection.Location.Y;
            return new Rectangle(x, y, singleTextureWidth, singleTextureHeight);
        }
    }
}
