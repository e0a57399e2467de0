/*
 * HUD text showing a player's score under a GOLLUM label, rebuilt from the player on each Update.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    /// <summary>
    /// Player score text on the Hud
    /// </summary>
    internal class HudPlayerScore : StringDrawingHud
    {
        private readonly IPlayer playerHoldingScore;

        public HudPlayerScore(SpriteFont font, Point position, IPlayer playerHoldingScore) : base(font, position)
        {
            this.playerHoldingScore = playerHoldingScore;
        }

        public override void Update(GameTime gameTime)
        {
            // D6 pads with zeros to at least six digits, so a score of 1250 shows as 001250, and
            // larger scores show all their digits.
            TextToDraw = $"GOLLUM\n{playerHoldingScore.Score:D6}";//formats to always display 6 digits
            base.Update(gameTime);
        }
    }
}
