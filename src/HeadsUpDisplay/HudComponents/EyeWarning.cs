using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    // hudComponent to manage the Eye of Sauron animation
    internal class EyeWarning : IHudComponent
    {
        private readonly ISprite sprite;
        private readonly Point screenCenter; // will not change since the Eye always takes over the center of the screen
        private Vector2 spriteSize; // the size of the sprite -- it will grow over time
        private double timeSinceSpriteUpdate;

        public EyeWarning(ITextureManager texture, Point screenCenter)
        {
            this.sprite = new ScalingTopLeftAlignedSprite(texture);
            this.screenCenter = screenCenter;
            this.spriteSize = HudHelper.EyeWarning.START_SIZE;
            this.timeSinceSpriteUpdate = 0;
        }

        public void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            // first, we have to define the top left corner of the sprite
            Point topLeft = this.screenCenter - (0.5f * this.spriteSize).ToPoint() + relativePosition;
            // then, we draw that bad boy
            this.sprite.Draw(spriteBatch, new Rectangle(topLeft, this.spriteSize.ToPoint()));
        }

        public void Update(GameTime gameTime)
        {
            // Size grows by (END_SIZE - START_SIZE) per second of game time, reaching END_SIZE
            // after one second; there is no clamp here, so growth continues after that.
            this.spriteSize += (HudHelper.EyeWarning.END_SIZE - HudHelper.EyeWarning.START_SIZE) * (float)gameTime.ElapsedGameTime.TotalSeconds;
            if((this.timeSinceSpriteUpdate += gameTime.ElapsedGameTime.TotalSeconds) > HudHelper.EyeWarning.DRAW_SPEED) // like we did for animation speed control
            {
                // Resetting to zero, not subtracting DRAW_SPEED, drops any leftover time, so
                // frames advance slightly slower than DRAW_SPEED.
                this.timeSinceSpriteUpdate = 0;
                this.sprite.UpdateTexture();
            }
        }
    }
}
