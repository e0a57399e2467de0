using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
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
            thread.IsBackground = true;
            thread.Start();
            Run(() =>
            {
                // The game opens its level files relative to the working directory, which is its output folder.
                Directory.SetCurrentDirectory(AppContext.BaseDirectory);
                Game1.Instance.RunOneFrame();
            });
        }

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
                        failure = ExceptionDispatchInfo.Capture(e);
                    }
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
            new Commands.LevelCommands.PlayLevelCommand(@"Content\Levels\" + fileName, Game1.Instance.Content).Execute();
        }

        /// <summary>Runs the given number of frames of the real game.</summary>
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
