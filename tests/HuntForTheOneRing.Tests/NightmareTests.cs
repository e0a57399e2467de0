/*
 * Plays nightmare-world-1-1.xml to check its darkness, the ghoul mounds that spawn enemies, the
 * ghost attack that follows the eighth risen ghost, and the campfire ember emitter. Brightness
 * reads the last frame from the back buffer, so the darkness checks need a frame drawn with the
 * darkness on. DarkFrame gives that by stepping past lightning flashes. The mound tests pick the
 * one 48-pixel-high mound, place Gollum relative to its hitbox and call ActivateSpawner up to 200
 * times. The ember test draws the emitter alone into a 64x64 target and measures alpha by rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.NightmareMode.Spawners;
using HuntForTheOneRing.NightmareMode.Spawners.SpawnerStates;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class NightmareTests
    {
        [Fact]
        public void NightmareLevelIsDarkButAroundGollumAndAMoundNearGollumSpawnsAnEnemy()
        {
            GameThread.Run(() =>
            {
                ILevelManager level = StartNightmareLevel();
                IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;

                Assert.IsType<Lights.DarknessManager>(level.DarknessManager);
                // (250, 60) is a level point in the sky, and an R+G+B sum under 10 counts as dark.
                Assert.True(Brightness(new Vector2(250, 60)) < 10, "the sky away from the lights is dark");
                // A point 24 px right of Gollum's centre must sum above 40.
                Assert.True(Brightness(gollum.Hitbox.Center.ToVector2() + new Vector2(24, 0)) > 40, "Gollum's light lights it up");

                level.DarknessManager.Enabled = false; // as a lightning flash does, to keep the next frames cheap
                EnemySpawningGhoulMound mound = MediumMound();
                // His left edge is 8 px past the mound's right edge and his feet are level with
                // its bottom: near the mound, not on it.
                gollum.ForcePosition(new Vector2(mound.Hitbox.Right + 8, mound.Hitbox.Bottom - gollum.Hitbox.Height));
                GameThread.Frames(1);
                Assert.True(Activate(mound));
                // At most 70 frames, stopping as soon as the mound has reached
                // CooldownSpawnerState.
                for (int i = 0; i < 70 && !(mound.SpawningState is CooldownSpawnerState); i++)
                {
                    GameThread.Frames(1);
                }

                // Exactly one enemy must stand on the mound, and it must be an Orc or a Goblin.
                IEnemy enemy = Assert.Single(EnemiesAbove(mound));
                Assert.True(enemy is Orc || enemy is Goblin);
            });
        }

        [Fact]
        public void AMoundThatSomethingStandsOnDoesNotSpawn()
        {
            GameThread.Run(() =>
            {
                StartNightmareLevel().DarknessManager.Enabled = false;
                IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
                EnemySpawningGhoulMound mound = MediumMound();
                // His centre is 8 px left of the mound's centre and his feet rest on its top, so
                // he stands on the mound.
                gollum.ForcePosition(new Vector2(mound.Hitbox.Center.X - 8, mound.Hitbox.Top - gollum.Hitbox.Height));
                GameThread.Frames(1);

                // Gollum on the mound trips its wire: its cooldown (two seconds) starts over while he stands there
                mound.SpawningState = new CooldownSpawnerState(mound);
                // At about 30 frames a second, 62 frames is a little over two seconds, so the
                // cooldown would have ended had it not restarted.
                GameThread.Frames(62);
                Assert.IsType<CooldownSpawnerState>(mound.SpawningState);

                // and the enemy it prepares hides back in it
                Assert.True(Activate(mound));
                GameThread.Frames(1);
                // One frame later the mound is idle again and nothing stands above it.
                Assert.IsType<IdleSpawnerState>(mound.SpawningState);
                Assert.Empty(EnemiesAbove(mound));
            });
        }

        [Theory]
        [InlineData(740, true)]
        [InlineData(760, false)]
        public void AMoundActivatesOnlyWithinItsDistanceOfGollum(int distance, bool activates)
        {
            GameThread.Run(() =>
            {
                StartNightmareLevel();
                IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
                EnemySpawningGhoulMound mound = MediumMound();
                // Subtracting half his size makes his centre, not his corner, land distance px
                // left of the mound's centre. At 740 the mound activates and at 760 it doesn't, so
                // its reach lies between the two.
                gollum.ForcePosition(mound.Hitbox.Center.ToVector2() - new Vector2(distance, 0) - gollum.Hitbox.Size.ToVector2() / 2);

                // At 760 all 200 tries must fail, and the mound must not be preparing.
                Assert.Equal(activates, Activate(mound));
                Assert.Equal(activates, mound.SpawningState is PreparingSpawnerState);
            });
        }

        [Fact]
        public void TheEighthRisenGhostBringsTheWarningAndGhostsAttackingGollumFromTheScreensEdges()
        {
            GameThread.Run(() =>
            {
                ILevelManager level = StartNightmareLevel();
                IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
                // Level coordinates of the middle of the view, where the warning is drawn.
                Vector2 screenCenter = level.Camera.Viewport + level.Camera.ViewportSize / 2;
                // Orcs are killed until the count is exactly seven, one short of the warning.
                while (EnemyFactory.Instance.RisenGhosts < 7)
                {
                    EnemyFactory.Instance.CreateGhostSpawningOrc(new Point(700, 192)).Die();
                }
                // A dark frame drawn with seven risen must still be dark in the middle.
                DarkFrame();
                Assert.Equal(7, EnemyFactory.Instance.RisenGhosts);
                Assert.True(Brightness(screenCenter) < 10);

                // The eighth death resets the count to zero and lights the warning on the next
                // frame.
                EnemyFactory.Instance.CreateGhostSpawningOrc(new Point(700, 192)).Die();
                GameThread.Frames(1);
                Assert.Equal(0, EnemyFactory.Instance.RisenGhosts);
                Assert.True(Brightness(screenCenter) > 40, "the warning shows in the middle of the dark screen");

                // The first ghost comes a second and a half later, from an edge of the screen, straight at Gollum
                level.DarknessManager.Enabled = false;
                // TimeLeft counts down, so attackTime minus its later value is the seconds until
                // the first attacking ghost.
                double attackTime = level.TimeLeft;
                // 50 frames at about 1/30 s each leave room past 1.5 s.
                for (int i = 0; i < 50 && !AttackingGhosts().Any(); i++)
                {
                    GameThread.Frames(1);
                }
                Assert.InRange(attackTime - level.TimeLeft, 1.45, 1.7);
                Ghost ghost = Assert.Single(AttackingGhosts());
                Rectangle inside = new Rectangle(level.Camera.Viewport.ToPoint(), level.Camera.ViewportSize.ToPoint());
                inside.Inflate(-8, -8); // it has moved a frame
                Assert.False(inside.Contains(ghost.Hitbox), "it comes from an edge");
                float distance = Vector2.Distance(ghost.Position, gollum.Position);
                GameThread.Frames(1);
                // The distance to Gollum must shrink over one frame, which shows the ghost is
                // heading at him.
                Assert.True(Vector2.Distance(ghost.Position, gollum.Position) < distance, "it flies at Gollum");
            });
        }

        [Fact]
        public void CampfireEmbersRiseFromItFadingAndDie()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("nightmare-world-1-1.xml"); // loads the particle textures
                // The source is at (32, 60) in the 64x64 image, so new embers sit in rows 58 to 61
                // and rise toward row 0.
                IParticleEmitter emitter = ParticleEmitterFactory.CreateCampfireEmitter(() => new Vector2(32, 60));

                emitter.Update(Step(0.1)); // the first ember
                emitter.Update(Step(0.75)); // it has risen 15 to 30 pixels, and newer ones are at the fire
                Color[] pixels = Render(emitter);
                byte risen = Enumerable.Range(0, 64 * 56).Max(i => pixels[i].A); // rows 0 to 55: above the fire
                byte atFire = Enumerable.Range(64 * 58, 64 * 4).Max(i => pixels[i].A); // rows 58 to 61
                Assert.Equal(255, atFire);
                Assert.InRange(risen, 100, 155); // half of its life gone, half faded

                emitter.Update(Step(1.5)); // all but the newest have lived out their second and a half
                pixels = Render(emitter);
                // Nothing is left above the fire, while new embers at the fire still have full
                // alpha.
                Assert.Equal(0, Enumerable.Range(0, 64 * 58).Max(i => pixels[i].A));
                Assert.Equal(255, Enumerable.Range(64 * 58, 64 * 4).Max(i => pixels[i].A));
            });
        }

        private static ILevelManager StartNightmareLevel()
        {
            EnemyFactory.Instance.RisenGhosts = 0; // the count of risen ghosts carries over from earlier plays
            GameThread.PlayLevel("nightmare-world-1-1.xml");
            // Returns only after a frame drawn in darkness, so a later Brightness call reads a
            // dark frame.
            DarkFrame();
            return Game1.Instance.Level;
        }

        /// <summary>Runs a frame, and more while lightning (that flashes now and then for a quarter of a second) lifts the darkness.</summary>
        private static void DarkFrame()
        {
            // Runs at least one frame even when the darkness is already on, so the back buffer
            // always holds a fresh frame.
            do
            {
                GameThread.Frames(1);
            }
            while (!Game1.Instance.Level.DarknessManager.Enabled);
        }

        private static EnemySpawningGhoulMound MediumMound()
        {
            // Single throws unless exactly one mound in the world is 48 px high.
            return GameThread.InWorld<EnemySpawningGhoulMound>().Single(mound => mound.Hitbox.Height == 48);
        }

        /// <summary>Tries to activate the mound until it does, by chance a quarter of the time when Gollum is near.</summary>
        private static bool Activate(EnemySpawningGhoulMound mound)
        {
            // Any stops at the first success. At one chance in four, all 200 tries fail only about
            // once in 10^25.
            return Enumerable.Range(0, 200).Any(i => mound.ActivateSpawner());
        }

        private static IEnumerable<IEnemy> EnemiesAbove(EnemySpawningGhoulMound mound)
        {
            // An enemy counts as on the mound if its bottom is at most one pixel below the mound's
            // top and its centre x lies between the mound's left and right edges.
            return GameThread.InWorld<IEnemy>().Where(enemy => enemy.Hitbox.Bottom <= mound.Hitbox.Top + 1
                && enemy.Hitbox.Center.X >= mound.Hitbox.Left && enemy.Hitbox.Center.X <= mound.Hitbox.Right);
        }

        private static IEnumerable<Ghost> AttackingGhosts()
        {
            // Only ghosts in AliveState count as attacking.
            return GameThread.InWorld<Ghost>().Where(ghost => ghost.EnemyConditionState is AliveState);
        }

        /// <summary>The brightness of the last frame at a point of the level.</summary>
        private static int Brightness(Vector2 levelPoint)
        {
            GraphicsDevice device = Game1.Instance.GraphicsDevice;
            ICamera camera = Game1.Instance.Level.Camera;
            // Back-buffer pixels per level unit. For an 800-px buffer and a 400-wide view this is
            // 2.
            float scale = device.PresentationParameters.BackBufferWidth / camera.ViewportSize.X;
            Color[] pixel = new Color[1];
            // The level point minus the view's top-left, times the scale, gives its back-buffer
            // pixel. One pixel is read from there.
            device.GetBackBufferData(new Rectangle(((levelPoint - camera.Viewport) * scale).ToPoint(), new Point(1, 1)), pixel, 0, 1);
            // The sum runs from 0 to 765. The tests call under 10 dark and over 40 lit.
            return pixel[0].R + pixel[0].G + pixel[0].B;
        }

        private static GameTime Step(double seconds)
        {
            // Total time stays zero, and only the elapsed span carries the step.
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        /// <summary>Draws into a transparent 64x64 image.</summary>
        private static Color[] Render(Interfaces.IDrawable drawable)
        {
            GraphicsDevice device = Game1.Instance.GraphicsDevice;
            using (var target = new RenderTarget2D(device, 64, 64))
            using (var spriteBatch = new SpriteBatch(device))
            {
                device.SetRenderTarget(target);
                // Cleared to transparent, so alpha 0 marks pixels that nothing was drawn on.
                device.Clear(Color.Transparent);
                spriteBatch.Begin();
                drawable.Draw(spriteBatch);
                spriteBatch.End();
                device.SetRenderTarget(null);
                Color[] pixels = new Color[64 * 64];
                // GetData fills the array row by row, so pixel (x, y) is at index y * 64 + x. Rows
                // 0 to 55 are indices below 64 * 56.
                target.GetData(pixels);
                return pixels;
            }
        }
    }
}
