/*
 * Anything that draws itself with a SpriteBatch supplied by the caller.
 */
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.Interfaces
{
    interface IDrawable
    {
        void Draw(SpriteBatch spriteBatch);
    }
}
