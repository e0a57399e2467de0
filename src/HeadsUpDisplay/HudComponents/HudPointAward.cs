using System;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    //HuD Component that contains the data to display the points awarded to Gollum for collecting a fish or character dying 
    internal class HudPointAward : IHudComponent, Interfaces.IDrawable
    {
        private readonly SpriteFont font;
        private readonly int pointAmount;
        private Point position;

        public HudPointAward(SpriteFont font, Point position, Interfaces.IObserver<object> observer, int pointAmount)
        {
            //1 second delay before removing "pointAmount" string
            observer.UnregisterAfterTime(this, HudHelper.POINT_DESPAWN_TIME);
            this.font = font;
            this.position = position;
            this.pointAmount = pointAmount;
        }

        public void Update(GameTime gameTime)
        {
            //Works with above delay so that the string will move upward before it disappears
            position = position + new Point(0, HudHelper.POINT_RISE_AMOUNT);
        }

        public void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            //related the string to the camera
            spriteBatch.DrawString(font, pointAmount.ToString(), (relativePosition + position).ToVector2(), Color.White, 0, Vector2.Zero, HudHelper.POINT_AWARD_SCALE, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Uses position alone, so it lands wherever the sprite batch transform puts those
        /// coordinates.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            //does not need to be positioned relative to the camera
            spriteBatch.DrawString(font, pointAmount.ToString(), position.ToVector2(), Color.White, 0, Vector2.Zero, HudHelper.POINT_AWARD_SCALE, SpriteEffects.None, 0);
        }
    }
}
