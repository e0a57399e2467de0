/*
 * HUD text that shows the current level's name; the name is read only once, in the constructor,
 * and never refreshed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    internal class HudLevel : StringDrawingHud
    {
        public HudLevel(SpriteFont font, Point position) : base(font, position)
        {
            this.TextToDraw = Game1.Instance.Level.Name;
        }
    }
}
