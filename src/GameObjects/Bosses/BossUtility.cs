/*
 * Tuning constants for the boss: obstacle placement, speeds, score and timers.
 */
namespace HuntForTheOneRing.GameObjects.Bosses
{
    static class BossUtility
    {
        internal struct BossData
        {
            /// <summary>
            /// Declared double although it holds a whole count of 6.
            /// </summary>
            internal const double OBSTACLE_COUNT = 6;
            internal const int OBSTACLE_X_LOCATION = 290;
            internal const int OBSTACLE_Y_LOCATION = 20;
            /// <summary>
            /// A spin time of 3 at intervals of 0.5 gives six spin intervals.
            /// </summary>
            internal const double DEATH_SPIN_TIME = 3;
            internal const double DEATH_SPIN_INTERVAL = 0.5;
        }

        internal struct BossPhysics
        {
            internal const float STANDARD_SPEED = 1.0f;
            internal const float FAST_SPEED = 3.0f;
        }

        internal struct BossScore
        {
            internal const int GOBLINKING_SCORE = 2000;
        }

        internal struct BossTimer
        {
            internal const double DESPAWN_TIMER = 1; // seconds
            internal const double DEATH_TIMER = 4;
            internal const double SPECIAL_DURATION = 4;
            internal const double SPECIAL_COOLDOWN = 6;
        }
    }
}
