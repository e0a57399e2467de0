/*
 * Holds fixed player constants: starting lives, score and fish, the fish count named for an extra
 * life, ten streak values and a completion score.
 */
namespace HuntForTheOneRing.Players
{
    internal static class PlayerConfig
    {
        internal const int STARTING_LIVES = 3;

        internal const int FISH_NEEDED_FOR_1UP = 100;

        internal const int STARTING_SCORE = 0;

        internal const int STARTING_FISH = 0;

        /// <summary>
        /// STREAK_1 through STREAK_10 rise strictly in value, from 100 up to 8000.
        /// </summary>
        internal const int STREAK_1 = 100;
        internal const int STREAK_2 = 200;
        internal const int STREAK_3 = 400;
        internal const int STREAK_4 = 500;
        internal const int STREAK_5 = 800;
        internal const int STREAK_6 = 1000;
        internal const int STREAK_7 = 2000;
        internal const int STREAK_8 = 4000;
        internal const int STREAK_9 = 5000;
        internal const int STREAK_10 = 8000;

        internal const int COMPLETE_SCORE = 500;
    }
}
