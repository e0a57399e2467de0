using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TextureManagement
{
    /// Represents a factory used to create texture mangers.
    internal static class TextureManagerFactory
    {
        /// <summary>
        /// Creates the corresponding texture manager per the specified arguments.
        /// </summary>
        /// <param name="texture">The texture to manange.</param>
        /// <param name="selection">The selection of the texture to use.</param>
        /// <param name="columnCount">The number of columns of animations present in the texture.</param>
        /// <param name="rowCount">The number of rows of animations present in the texture.</param>
        /// <param name="descendColumnsFirst">Whether or not the animations are organized in columns rather than rows.</param>
        /// <returns>An ITextureManager respective to the descriptors</returns>
        public static ITextureManager CreateManager(Texture2D texture, Rectangle selection, int columnCount,
            int rowCount, bool descendColumnsFirst)
        {
            // A 1×1 grid always gets a static manager, whatever descendColumnsFirst says.
            if (columnCount == 1 && rowCount == 1)
            {
                return new StaticTextureManager(texture, selection);
            }

            // For a single row or single column both managers give the same frames for valid
            // indices. The flag only matters when both counts exceed 1.
            if (descendColumnsFirst)
            {
                return new ColumnAnimatedTextureManager(texture, selection, columnCount, rowCount);
            }

            return new RowAnimatedTextureManager(texture, selection, columnCount, rowCount);
        }
    }
}
