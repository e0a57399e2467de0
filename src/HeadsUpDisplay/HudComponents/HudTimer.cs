/*
 * HUD text showing the remaining time, pulled on each Update from the supplied function.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    /// <summary>
    /// Player timer on the Hud
    /// </summary>
    internal class HudTimer : StringDrawingHud
    {
        private readonly Func<double> timeLeft;

        public HudTimer(SpriteFont font, Point position, Func<double> timeLeft) : base(font, position)
        {
            this.timeLeft = timeLeft;
        }

        public override void Update(GameTime gameTime)
        {
            // The time is rounded up and zero-padded to three digits in a four-wide, right-aligned
            // field, so 87.2 becomes " 088".
            TextToDraw = $"TIME\n{(int)Math.Ceiling(timeLeft()),4:D3}"; //formats to always display 3 digits
            base.Update(gameTime);
        }
    }
}
