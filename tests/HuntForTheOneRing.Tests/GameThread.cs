using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HuntForTheOneRing.Tests
{
    /// <summary>
    /// Runs test code on the one thread that owns the game's window and GL context, as the game loop would.
    /// The first call initializes the real game (Initialize, LoadContent) with one frame.
    /// </summary>
    internal static class GameThread
    {
        /// <summary>
        /// Test code is queued here and run in order on the game thread.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameThread()
        {
            // The thread reads a local: touching a static field here would wait for this static constructor.
            BlockingCollection<Action> queue = work;
            var thread = new Thread(() =>
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread does not keep the test process alive once the tests end.
            thread.IsBackground = true;
            thread.Start();
            Interfaces.IGameState first = null;
            // The first frame runs Initialize and LoadContent before any test touches the game.
            Run(() =>
            {
                // The game opens its level files relative to the working directory, which is its output folder.
                Directory.SetCurrentDirectory(AppContext.BaseDirectory);
                Game1.Instance.RunOneFrame();
                first = Game1.Instance.gameState;
            });
            // Set after Run returns, when the frame has finished.
            FirstState = first;
        }

        /// <summary>The game state that the game's first frame left.</summary>
        public static Interfaces.IGameState FirstState { get; private set; }

        /// <summary>
        /// Blocks until the action has run on the game thread, and rethrows any failure here.
        /// </summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        // ExceptionDispatchInfo keeps the original stack trace when the exception
                        // is rethrown on the caller's thread.
                        failure = ExceptionDispatchInfo.Capture(e);
                    }
                    // Set even when the action fails, so the caller's Wait always returns.
                    done.Set();
                });
                done.Wait();
            }
            failure?.Throw();
        }

        public static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Run(() => { result = function(); });
            return result;
        }

        /// <summary>Returns to the title screen and starts a level as its buttons do (e.g. "world-1-1.xml" from Content\Levels\).</summary>
        public static void PlayLevel(string fileName)
        {
            Game1.Instance.DisplayTitleScreen();
            // Goes through the title screen first, so each level starts from the same state the
            // game's buttons would give it.
            new Commands.LevelCommands.PlayLevelCommand(@"Content\Levels\" + fileName, Game1.Instance.Content).Execute();
        }

        /// <summary>Draws the current game state as a frame does, into an image the size of the back buffer; indexed [x, y].</summary>
        public static Color[,] DrawScreen()
        {
            GraphicsDevice device = Game1.Instance.GraphicsDevice;
            PresentationParameters parameters = device.PresentationParameters;
            using (var target = new RenderTarget2D(device, parameters.BackBufferWidth, parameters.BackBufferHeight))
            using (var spriteBatch = new SpriteBatch(device))
            {
                device.SetRenderTarget(target);
                Game1.Instance.gameState.Draw(spriteBatch);
                // Restores the back buffer, so later frames draw to the window again.
                device.SetRenderTarget(null);
                var pixels = new Color[target.Width * target.Height];
                target.GetData(pixels);
                var screen = new Color[target.Width, target.Height];
                for (int i = 0; i < pixels.Length; i++)
                {
                    // Row-major order: with a width of 800, pixel 1601 is at x 1, y 2.
                    screen[i % target.Width, i / target.Width] = pixels[i];
                }
                return screen;
            }
        }

        /// <summary>Runs frames, giving the input first in each as a held key would, until done (at most maxFrames); returns done.</summary>
        public static bool PlayUntil(int maxFrames, Func<bool> done, Action input = null)
        {
            // done is checked before each frame and once more after the loop, so a condition met
            // on the last frame still counts.
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                input?.Invoke();
                Frames(1);
            }
            return done();
        }

        /// <summary>The objects of type T that the current level updates (its game object manager lists them to no one).</summary>
        public static IList<T> InWorld<T>()
        {
            // Read by name from a private field, so renaming updateList breaks this.
            object updateList = typeof(Level.GameObjectManager).GetField("updateList", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Game1.Instance.Level.GameObjectManager);
            return ((IEnumerable<Interfaces.IUpdatable>)updateList).OfType<T>().ToList();
        }

        /// <summary>Runs the given number of frames of the real game, one update each.</summary>
        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // The fixed time step catches up on the wall time of slow frames with extra updates: one update per frame
                Game1.Instance.ResetElapsedTime();
                Game1.Instance.RunOneFrame();
            }
        }
    }
}
