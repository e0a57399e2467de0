/*
 * HUD button that draws a stretched background sprite with its text centred over it and runs a
 * command when pressed. The background's texture manager is fetched from a getter on every draw,
 * so the owning screen can switch between selected and unselected looks just by changing its own
 * selection. Text is either fixed or re-read from a Func<string> on every Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;

namespace HuntForTheOneRing.TitleScreen
{
    internal class TitleScreenButton : StringDrawingHud, IHudButton
    {
        private readonly TextureManagerGetter textureManagerGetter;
        private readonly ISprite sprite;

        private readonly Rectangle bounds;
        private readonly ICommand actionOnPress;
        private readonly Func<string> textGetter;

        public TitleScreenButton(SpriteFont font, Rectangle bounds, string text, TextureManagerGetter textureManagerGetter, ICommand actionOnPress) : base(font, bounds.Location)
        {
            TextToDraw = text;
            this.actionOnPress = actionOnPress;

            this.textureManagerGetter = textureManagerGetter;
            // The getter is called once here for the first sprite; DrawRelative replaces the
            // texture manager on every draw.
            sprite = new ScalingTopLeftAlignedSprite(textureManagerGetter());

            this.bounds = bounds;
        }

        /// <summary>
        /// The text is read once here so it has a value before the first Update. The other
        /// constructors leave textGetter null, which keeps their text fixed.
        /// </summary>
        public TitleScreenButton(SpriteFont font, Rectangle bounds, Func<string> textGetter, TextureManagerGetter textureManagerGetter, ICommand actionOnPress) : this(font, bounds, textGetter(), textureManagerGetter, actionOnPress)
        {
            this.textGetter = textGetter;
        }

        /// <summary>
        /// Uses the default 112 x 48 button size.
        /// </summary>
        public TitleScreenButton(SpriteFont font, Point location, string text, TextureManagerGetter textureManagerGetter, ICommand actionOnPress) : this(font, new Rectangle(location, new Point(TitleScreenHelper.Buttons.WIDTH, TitleScreenHelper.Buttons.HEIGHT)), text, textureManagerGetter, actionOnPress)
        {
        }

        public override void DrawRelative(Point relativePosition, SpriteBatch spriteBatch)
        {
            Vector2 textSize = scale * font.MeasureString(TextToDraw);

            // Offset of the text from the button's top-left: the button centre minus half the
            // scaled text size. For a 112 x 48 button and 40 x 10 text, (56, 24) - (20, 5) = (36,
            // 19).
            Point textLocation = new Rectangle(Point.Zero, bounds.Size).Center - (0.5f * textSize).ToPoint();
            
            sprite.ChangeTextureManager(textureManagerGetter());
            sprite.Draw(spriteBatch, new Rectangle(relativePosition + position, bounds.Size));

            // The base class draws the text at the button position plus the centring offset.
            base.DrawRelative(relativePosition + textLocation, spriteBatch);
        }

        public override void Update(GameTime gameTime)
        {
            // A null getter means fixed text set by the constructor.
            if (textGetter != null)
            {
                TextToDraw = textGetter();
            }
            base.Update(gameTime);
        }

        public void Press()
        {
            actionOnPress.Execute();
        }
    }
}
