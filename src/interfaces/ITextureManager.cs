/*
 * Exposes one Texture2D, a count and a lookup of source rectangles by index, for drawing regions
 * of that texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.Interfaces
{
    interface ITextureManager
    {
        Texture2D Texture { get; }

        int TextureCount { get; }

        Rectangle GetSourceRectangle(int index);
    }
}
