/*
 * Declares a sprite drawn into a screen rectangle, with or without a colour argument. Its texture
 * can be updated or swapped for another ITextureManager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    internal interface ISprite
    {
        void Draw(SpriteBatch spriteBatch, Rectangle screenLocation, Color alpha);

        void Draw(SpriteBatch spriteBatch, Rectangle screenLocation);

        void UpdateTexture();

        void ChangeTextureManager(ITextureManager textureManager);
    }
}
