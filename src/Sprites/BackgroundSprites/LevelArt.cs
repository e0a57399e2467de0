/*
 * Holds a sprite and the rectangle it is drawn over, fixed at construction. Update advances the
 * sprite's animation and Draw hands that rectangle to the sprite, which decides how to align its
 * frame within it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Sprites.BackgroundSprites
{
    /// <summary>
    /// Background scenery: its sprite drawn over its rectangle and animated, never collided with.
    /// </summary>
    internal class LevelArt : ILevelArt
    {
        private readonly ISprite sprite;
        private readonly Rectangle screenLocation;

        public LevelArt(ISprite sprite, Point position, Point size)
        {
            this.sprite = sprite;
            screenLocation = new Rectangle(position, size);
        }

        public void Update(GameTime gameTime)
        {
            // Steps one frame per update call, so the animation runs at the update rate.
            sprite.UpdateTexture();
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            sprite.Draw(spriteBatch, screenLocation);
        }
    }
}
