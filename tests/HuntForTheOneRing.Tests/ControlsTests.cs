/*
 * Drives the real game's keyboard controller by running the commands stored in GenericKeyboard's
 * private key dictionaries, and checks running, jumping, crouching, sprinting, pausing, rebound
 * keys, kill streak points and the score popup. Key finds the current state's keyboard on each
 * call, so after Escape switches to pause, the next tap goes to the pause state's controller.
 * WhitePixelsOverGollum renders one frame off screen with GameThread.DrawScreen and counts the
 * white pixels in a box around Gollum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Players;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class ControlsTests
    {
        // Runs the command a keyboard controller runs for the key; keyboard state itself cannot be faked.
        private static void Key(string mappings, Keys key, IGameState state = null)
        {
            // Looked up on each call because every game state carries its own controllers, and the
            // first GenericKeyboard among them is used.
            IController keyboard = (state ?? Game1.Instance.gameState).Controllers.OfType<GenericKeyboard>().First();
            var commands = (IDictionary<Keys, ICommand>) typeof(GenericKeyboard).GetField(mappings, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            // A key with no entry makes the dictionary indexer throw KeyNotFoundException, which
            // the rebinding test relies on.
            commands[key].Execute();
        }

        /// <summary>
        /// Each name picks one of the keyboard's three dictionaries: held, released and single
        /// press.
        /// </summary>
        private static void Hold(Keys key) => Key("keyPressMappings", key);
        private static void Release(Keys key) => Key("keyReleaseMappings", key);
        private static void Tap(Keys key) => Key("keySinglePressMappings", key);

        private static IGollum Gollum => Game1.Instance.Players[PlayerIndex.One].Gollum;

        [Fact]
        public void TheKeysMoveGollumAndEscapePausesAndResumes()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                GameThread.Frames(1);
                IGameState world = Game1.Instance.gameState;
                Vector2 start = Gollum.Position;
                int floor = Gollum.Hitbox.Bottom;

                // Right is held again in each of ten frames, as a real held key would be.
                for (int i = 0; i < 10; i++)
                {
                    Hold(Keys.Right);
                    GameThread.Frames(1);
                }
                Release(Keys.Right);
                Assert.True(Gollum.Position.X > start.X + 15, "Right runs right");
                Tap(Keys.Z);
                GameThread.Frames(5);
                Assert.True(Gollum.Position.Y < start.Y - 15, "Z jumps");

                Tap(Keys.Escape);
                IGameState pause = Game1.Instance.gameState;
                Assert.IsType<PauseState>(pause);
                // Position and time left are captured in the pause state and must not change over
                // the five paused frames.
                Vector2 frozen = Gollum.Position;
                double timeLeft = Game1.Instance.Level.TimeLeft;
                GameThread.Frames(5);
                Assert.Equal(frozen, Gollum.Position);
                Assert.Equal(timeLeft, Game1.Instance.Level.TimeLeft);

                Tap(Keys.Escape);
                // Resuming must return the same world object, not a new one.
                Assert.Same(world, Game1.Instance.gameState);
                GameThread.Frames(30);
                Assert.True(Game1.Instance.Level.TimeLeft < timeLeft);
                Assert.Equal(floor, Gollum.Hitbox.Bottom); // play went on: he came down
            });
        }

        [Fact]
        public void DownCrouchesLeftTurnsAndXSprints()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                GameThread.Frames(1);
                Hold(Keys.Down);
                GameThread.Frames(1);
                Assert.True(Gollum.MovementState.IsCrouched());
                Release(Keys.Down);
                GameThread.Frames(1);
                Assert.False(Gollum.MovementState.IsCrouched());

                float x = Gollum.Position.X;
                for (int i = 0; i < 10; i++)
                {
                    Hold(Keys.X);
                    Hold(Keys.Right);
                    GameThread.Frames(1);
                }
                // Ten frames are a short span, so the 30 pixel threshold can only be passed by
                // sprinting.
                Assert.True(Gollum.Position.X - x > 30, "sprinting outruns the 2.5 px a frame of running");
                Release(Keys.Right);
                Release(Keys.X);

                x = Gollum.Position.X;
                // The 25 frames give him time to skid to a stop and turn before he moves left of
                // x.
                for (int i = 0; i < 25; i++)
                {
                    Hold(Keys.Left);
                    GameThread.Frames(1);
                }
                Assert.True(Gollum.Position.X < x, "Left skids to a stop, turns and runs left");
            });
        }

        [Fact]
        public void KeysBoundInSettingsDriveGollum()
        {
            GameThread.Run(() =>
            {
                // Z is bound to Space and Left to A. The finally block clears the bindings so that
                // later tests start unbound.
                GameConfig.Instance.SetKeyBindings(new Dictionary<Keys, Keys> { { Keys.Z, Keys.Space }, { Keys.Left, Keys.A } });
                try
                {
                    Game1.Instance.DisplayTitleScreen();
                    // Two downs and Enter on the title menu open Settings.
                    Tap(Keys.Down);
                    Tap(Keys.Down);
                    Tap(Keys.Enter);
                    Assert.IsType<TitleScreen.Settings>(Game1.Instance.gameState);
                    Tap(Keys.Escape); // saves and exits, as the Save and Exit button does
                    Assert.IsType<TitleScreen.TitleScreen>(Game1.Instance.gameState);
                    Assert.Equal(Keys.Space, GameConfig.Instance.GetKeyBoundTo(Keys.Z));
                    // X was not bound, so it is bound to itself.
                    Assert.Equal(Keys.X, GameConfig.Instance.GetKeyBoundTo(Keys.X));

                    GameThread.PlayLevel("world-1-1.xml");
                    GameThread.Frames(1);
                    Vector2 start = Gollum.Position;
                    // Z's entry is gone from the mappings, so the lookup throws.
                    Assert.Throws<KeyNotFoundException>(() => Tap(Keys.Z));
                    Tap(Keys.Space);
                    for (int i = 0; i < 5; i++)
                    {
                        Hold(Keys.A);
                        GameThread.Frames(1);
                    }
                    Assert.True(Gollum.Position.Y < start.Y - 15, "Space jumps");
                    Assert.True(Gollum.Position.X < start.X, "A runs left");
                }
                finally
                {
                    // An empty table leaves each key bound to itself again, as X was above.
                    GameConfig.Instance.SetKeyBindings(new Dictionary<Keys, Keys>());
                }
            });
        }

        [Fact]
        public void AKillStreakAwardsThePointsOfItsPlaceInTheTable()
        {
            int[] table =
            {
                PlayerConfig.STREAK_1, PlayerConfig.STREAK_2, PlayerConfig.STREAK_3, PlayerConfig.STREAK_4, PlayerConfig.STREAK_5,
                PlayerConfig.STREAK_6, PlayerConfig.STREAK_7, PlayerConfig.STREAK_8, PlayerConfig.STREAK_9, PlayerConfig.STREAK_10
            };
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                IPlayer player = Game1.Instance.Players[PlayerIndex.One];
                // The loop runs to table.Length inclusive. Streak 10 is past the last index, so
                // Math.Min clamps it to table[9], STREAK_10; streak 0 expects STREAK_1.
                for (int streak = 0; streak <= table.Length; streak++) // the caller passes the kills before this one
                {
                    int before = player.Score;
                    new IncreasePlayerScoreByStreak(streak, player).Execute();
                    Assert.Equal(table[Math.Min(streak, table.Length - 1)], player.Score - before);
                }
            });
        }

        [Fact]
        public void AwardedPointsRiseOverGollumUnlessHidden()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                GameThread.Frames(1);
                IPlayer player = Game1.Instance.Players[PlayerIndex.One];

                // The third argument false hides the popup, so no white digits may appear even
                // though the points are added.
                new IncreasePlayerScore(50, player, false).Execute();
                GameThread.Frames(3);
                Assert.Equal(50, player.Score);
                // Zero white pixels also shows that the level's art near Gollum has no pure white.
                Assert.Equal(0, WhitePixelsOverGollum());

                new IncreasePlayerScore(1000, player).Execute();
                GameThread.Frames(3);
                Assert.Equal(1050, player.Score);
                Assert.True(WhitePixelsOverGollum() > 10, "the popup's white digits show over Gollum");
            });
        }

        // The popup's text is white; the level's art around Gollum is not.
        private static int WhitePixelsOverGollum()
        {
            Color[,] screen = GameThread.DrawScreen();
            Matrix toScreen = Game1.Instance.Level.Camera.Transform;
            Rectangle hitbox = Gollum.Hitbox;
            // The box reaches 8 pixels left and 24 right of the hitbox and 24 above its top, where
            // the popup rises. The camera transform turns those world points into screen pixels.
            Point topLeft = Vector2.Transform(new Vector2(hitbox.Left - 8, hitbox.Top - 24), toScreen).ToPoint();
            Point bottomRight = Vector2.Transform(new Vector2(hitbox.Right + 24, hitbox.Bottom), toScreen).ToPoint();
            int count = 0;
            for (int x = topLeft.X; x < bottomRight.X; x++)
            {
                for (int y = topLeft.Y; y < bottomRight.Y; y++)
                {
                    // Only exact Color.White counts.
                    count += screen[x, y] == Color.White ? 1 : 0;
                }
            }
            return count;
        }
    }
}
