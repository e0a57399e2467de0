/*
 * Entry point that runs the singleton game and disposes it once Run returns.
 */
using System;

namespace HuntForTheOneRing
{
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            using (var game = Game1.Instance)
            {
                game.Run();
            }
        }
    }
}
