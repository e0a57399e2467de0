using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.NightmareMode
{
    // hudComponent that warns of the ghost attack -- a ghost that grows in the center of the screen, like the Eye warning
    internal class GhostAttackWarning : IHudComponent
    {
        private readonly ISprite sprite;
        private readonly Point screenCenter; // will not change since the ghost always takes over the center of the screen
        private readonly float aspectRatio; // the ghost keeps the proportions of its texture as it grows
        private float spriteHeight; // the height of the sprite -- it will grow over time
        private double timeSinceSpriteUpdate;

        public GhostAttackWarning(ITextureManager texture, Point screenCenter)
        {
            this.sprite = new ScalingTopLeftAlignedSprite(texture);
            this.screenCenter = screenCenter;
            Rectangle frame = texture.GetSourceRectangle(0);
            this.aspectRatio = (float)frame.Width / frame.Height;
            this.spriteHeight = HudHelper.EyeWarning.START_HEIGHT;
            this.timeSinceSpriteUpdate = 0;
        }

        public void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            Vector2 spriteSize = new Vector2(this.aspectRatio * this.spriteHeight, this.spriteHeight);
            Point topLeft = this.screenCenter - (0.5f * spriteSize).ToPoint() + relativePosition;
            this.sprite.Draw(spriteBatch, new Rectangle(topLeft, spriteSize.ToPoint()));
        }

        public void Update(GameTime gameTime)
        {
            // grows to its full size over the length of the warning
            this.spriteHeight += (HudHelper.EyeWarning.END_HEIGHT - HudHelper.EyeWarning.START_HEIGHT)
                * (float)(gameTime.ElapsedGameTime.TotalSeconds / HudHelper.EyeWarning.WARNING_LENGTH);
            if ((this.timeSinceSpriteUpdate += gameTime.ElapsedGameTime.TotalSeconds) > HudHelper.EyeWarning.DRAW_SPEED)
            {
                this.timeSinceSpriteUpdate = 0;
                this.sprite.UpdateTexture();
            }
        }
    }
}
