using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Factories;

namespace HuntForTheOneRing.HeadsUpDisplay.HudComponents
{
    //HuD Component showing an animated fish icon with the player's fish count
    internal class HudFishTally : StringDrawingHud
    {
        // pos is backed up by position in stringdrawinghud
        private readonly IPlayer playerHoldingScore;
        private readonly ISprite fishSprite;
        private static readonly Point offset = new Point(0, HudHelper.SPRITE_OFFSET); //this is to make sure the fish is positioned centered on the Y with the text

        public HudFishTally(SpriteFont font, Point position, IPlayer playerHoldingScore) : base(font, position)
        {
            this.playerHoldingScore = playerHoldingScore;
            this.fishSprite = ItemFactory.Instance.CreateAnimatedFish(new Point(-64)).Sprite; //created off-screen; only its sprite is used
        }

        public override void Update(GameTime gameTime)
        {
            // The leading newline puts the count on a second line; D2 pads to at least two digits,
            // so 7 shows "x07" and 123 shows "x123".
            TextToDraw = $"\n  x{playerHoldingScore.FishCount:D2}"; //formats to always display 2 digits
            fishSprite.UpdateTexture();
            // The base Update does nothing; it is called so subclass behaviour stays in one chain.
            base.Update(gameTime);
        }

        // draws the fish icon in a fixed position, then draws the number over it.
        public override void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            // The fish is drawn first, at the text anchor plus offset, as a TALLY_SPRITE_SIZE
            // square, so the text lands on top of it.
            fishSprite.Draw(spriteBatch, new Rectangle(relativePosition + position + offset, new Point(HudHelper.TALLY_SPRITE_SIZE)));
            base.DrawRelative(relativePosition, spriteBatch);
        }
    }
}
