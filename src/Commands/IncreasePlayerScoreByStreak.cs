namespace HuntForTheOneRing.Commands
{
    using System;
    using Interfaces;
    using Players;

    /// <summary>
    /// A command to award a player the points of a kill streak.
    /// </summary>
    internal class IncreasePlayerScoreByStreak : ICommand
    {
        /// <summary>
        /// Points awarded for each kill of a streak; the last value holds for longer streaks.
        /// </summary>
        private static readonly int[] StreakPoints =
        {
            PlayerConfig.STREAK_1, PlayerConfig.STREAK_2, PlayerConfig.STREAK_3, PlayerConfig.STREAK_4, PlayerConfig.STREAK_5,
            PlayerConfig.STREAK_6, PlayerConfig.STREAK_7, PlayerConfig.STREAK_8, PlayerConfig.STREAK_9, PlayerConfig.STREAK_10
        };

        /// <summary>
        /// Kills made before this one in the streak (0 for the first kill).
        /// </summary>
        private int streak;

        /// <summary>
        /// Player whose score increases.
        /// </summary>
        private IPlayer player;

        /// <summary>
        /// Initializes a new instance of the <see cref="IncreasePlayerScoreByStreak"/> class.
        /// </summary>
        /// <param name="streak">Kills made before this one in the streak (0 for the first kill).</param>
        /// <param name="player">Player.</param>
        public IncreasePlayerScoreByStreak(int streak, IPlayer player)
        {
            this.streak = streak;
            this.player = player;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The streak is clamped to the last entry: 0 gives STREAK_1, 9 gives STREAK_10, 15
            // also gives STREAK_10. A negative streak is outside the array.
            new IncreasePlayerScore(StreakPoints[Math.Min(streak, StreakPoints.Length - 1)], player).Execute();
        }
    }
}
