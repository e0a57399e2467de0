/*
 * Renders parts of the game and checks the colours of single pixels, relying on each placeholder
 * sprite sheet being one solid colour so that a colour names the sheet it came from. The level
 * test reads pixels from a full-screen capture, mapping world points through the level camera,
 * while the sprite tests draw one sprite into a small off-screen target with the Draw helper. Both
 * sprite tests cover alignment and frame animation, and each test body is handed to
 * GameThread.Run.
 */
using System;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using HuntForTheOneRing.TextureManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class SpritesTests
    {
        // Each placeholder sprite sheet is one solid colour.
        private static Color SheetColour(string asset, int x = 0, int y = 0)
        {
            var pixel = new Color[1];
            // Only the 1 x 1 rectangle at (x, y) of mip level 0 is read, so a sheet whose colour
            // varies can still be sampled at a chosen spot.
            Game1.Instance.Content.Load<Texture2D>(asset).GetData(0, new Rectangle(x, y, 1, 1), pixel, 0, 1);
            return pixel[0];
        }

        private static Color At(Color[,] screen, Point worldPoint)
        {
            // The camera transform turns world coordinates into screen pixels; the cast truncates,
            // and the screen array is indexed x first.
            Vector2 onScreen = Vector2.Transform(worldPoint.ToVector2(), Game1.Instance.Level.Camera.Transform);
            return screen[(int) onScreen.X, (int) onScreen.Y];
        }

        // The object's colour fills its hitbox's corners, and not the pixels left of and above it.
        private static void DrawnOn(Color[,] screen, Rectangle hitbox, Color colour)
        {
            Assert.Equal(colour, At(screen, hitbox.Location));
            // Right and Bottom are exclusive, so subtracting one gives the last pixel inside the
            // hitbox.
            Assert.Equal(colour, At(screen, new Point(hitbox.Right - 1, hitbox.Bottom - 1)));
            // The pixels just left of and just above the hitbox must differ, so a sprite drawn
            // shifted up or left of its hitbox fails.
            Assert.NotEqual(colour, At(screen, hitbox.Location - new Point(1, 0)));
            Assert.NotEqual(colour, At(screen, hitbox.Location - new Point(0, 1)));
        }

        [Fact]
        public void ALevelDrawsItsArtBlocksItemsEnemiesAndGollumOnTheirHitboxes()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                GameThread.Frames(2);
                // The loader is a private field read by reflection; if the field is renamed,
                // GetField returns null and this line throws.
                var loader = (ILevelLoader) typeof(Levels.Level).GetField("LevelLoader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game1.Instance.Level);
                IGameObject[] objects = loader.GetGameObjects();
                Color[,] screen = GameThread.DrawScreen();

                Assert.Equal(Game1.Instance.Level.LevelBackgroundColor, At(screen, new Point(100, 100))); // open sky
                Assert.Equal(SheetColour("Sprites/scenery"), At(screen, new Point(70, 180))); // the big hill at (0, 173), 80 x 35
                DrawnOn(screen, objects.OfType<GameObjects.Blocks.BrickBlock>().First().Hitbox, SheetColour("Sprites/blocks"));
                DrawnOn(screen, objects.OfType<IItem>().First().Hitbox, SheetColour("Sprites/items"));
                DrawnOn(screen, objects.OfType<IEnemy>().First().Hitbox, SheetColour("Sprites/enemies"));
                DrawnOn(screen, Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox, SheetColour("Sprites/gollum")); // in front of the hill

                // The title screen is a different state, so the screen is captured again before
                // checking its buttons.
                Game1.Instance.DisplayTitleScreen();
                screen = GameThread.DrawScreen();
                Assert.Equal(SheetColour("TitleScreen", 0, 48), screen[292, 84]); // the selected Normal button, (144, 40) at zoom 2
                Assert.Equal(SheetColour("TitleScreen", 0, 0), screen[292, 184]); // Nightmare below it
            });
        }

        /// <summary>
        /// The hitbox is (40, 40, 16, 16) and the frame 32 x 32. Centred: 48 - 16 = 32 on both
        /// axes. Bottom-centred: x is 32 and the top is 56 - 32 = 24. Scaling shrinks the frame to
        /// the 16 x 16 hitbox.
        /// </summary>
        [Theory]
        [InlineData(typeof(TopLeftAlignedSprite), 40, 40, 32, 32)]
        [InlineData(typeof(CenterAlignedSprite), 32, 32, 32, 32)]
        [InlineData(typeof(BottomCenterAlignedSprite), 32, 24, 32, 32)]
        [InlineData(typeof(ScalingTopLeftAlignedSprite), 40, 40, 16, 16)]
        public void ASpriteDrawsItsFrameAlignedOnTheLocation(Type spriteType, int x, int y, int width, int height)
        {
            GameThread.Run(() =>
            {
                // A 32 x 32 frame drawn for a 16 x 16 hitbox at (40, 40).
                var frame = new StaticTextureManager(Game1.Instance.Content.Load<Texture2D>("Sprites/scenery"), new Rectangle(0, 0, 32, 32));
                var sprite = (ISprite) Activator.CreateInstance(spriteType, frame);
                Color[,] pixels = Draw(sprite, new Rectangle(40, 40, 16, 16));

                // The target is cleared to transparent, so any pixel with alpha above zero was
                // drawn by the sprite.
                var drawn = (from px in Enumerable.Range(0, Size) from py in Enumerable.Range(0, Size) where pixels[px, py].A > 0 select new Point(px, py)).ToList();
                int left = drawn.Min(p => p.X), top = drawn.Min(p => p.Y);
                Assert.Equal(new Rectangle(x, y, width, height), new Rectangle(left, top, drawn.Max(p => p.X) + 1 - left, drawn.Max(p => p.Y) + 1 - top));
                // Matching the bounding box alone would allow gaps; requiring the count to equal
                // the box area means the box is filled solidly.
                Assert.Equal(width * height, drawn.Count); // the whole frame and nothing else
            });
        }

        [Fact]
        public void ASpriteStepsThroughItsFramesAndSwapsSheets()
        {
            GameThread.Run(() =>
            {
                // Three frames in a row; the second row shows if a frame is read beyond a two-frame sheet.
                var sheet = new Texture2D(Game1.Instance.GraphicsDevice, 3, 2);
                // Data is row-major, so the top row is red, lime and blue, and the bottom row is
                // white.
                sheet.SetData(new[] { Color.Red, Color.Lime, Color.Blue, Color.White, Color.White, Color.White });
                var sprite = new CenterAlignedSprite();
                sprite.ChangeTextureManager(new RowAnimatedTextureManager(sheet, new Rectangle(0, 0, 3, 1), 3, 1));

                Color[] seen = new Color[4];
                for (int i = 0; i < seen.Length; i++)
                {
                    seen[i] = Draw(sprite, new Rectangle(10, 10, 1, 1))[10, 10];
                    sprite.UpdateTexture();
                }
                // The fourth draw comes after three updates and must show the first frame again,
                // so the animation wraps around.
                Assert.Equal(new[] { Color.Red, Color.Lime, Color.Blue, Color.Red }, seen);

                sprite.UpdateTexture(); // on the last of three frames when the sheet becomes a two-frame one
                sprite.ChangeTextureManager(new RowAnimatedTextureManager(sheet, new Rectangle(0, 0, 2, 1), 2, 1));
                // After one more update the sprite sits on the third frame; once the sheet
                // changes, it must show red and not white from a read past the end of the sheet.
                Assert.Equal(Color.Red, Draw(sprite, new Rectangle(10, 10, 1, 1))[10, 10]);
            });
        }

        /// <summary>
        /// This is the side of the off-screen target, and it is large enough for the widest
        /// expected rectangle, 40 + 32 = 72.
        /// </summary>
        private const int Size = 96;

        private static Color[,] Draw(ISprite sprite, Rectangle location)
        {
            GraphicsDevice device = Game1.Instance.GraphicsDevice;
            using (var target = new RenderTarget2D(device, Size, Size))
            using (var spriteBatch = new SpriteBatch(device))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Transparent);
                // Point sampling keeps filtering from blending edge pixels, which would change
                // colours and the drawn area.
                spriteBatch.Begin(samplerState: SamplerState.PointClamp);
                sprite.Draw(spriteBatch, location);
                spriteBatch.End();
                // Restores the back buffer as the render target before the drawn pixels are read
                // back.
                device.SetRenderTarget(null);
                var pixels = new Color[Size * Size];
                target.GetData(pixels);
                var image = new Color[Size, Size];
                for (int i = 0; i < pixels.Length; i++)
                {
                    // GetData returns rows in order, so index i = y * Size + x; this turns the
                    // data into the same x-first layout as the screen captures.
                    image[i % Size, i / Size] = pixels[i];
                }
                return image;
            }
        }
    }
}
