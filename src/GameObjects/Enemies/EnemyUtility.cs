/*
 * Tuning constants for enemies and ghosts: launch speed, physics limits, score, timers and ghost
 * lighting.
 */
namespace HuntForTheOneRing.GameObjects.Enemies
{
    static class EnemyUtility
    {
        internal const int LAUNCH_SPEED = -7;

        internal struct EnemyData
        {
            internal const int SMART_DISTANCE = 40;
        }

        internal struct EnemyPhysics
        {
            internal const float STANDARD_SPEED = 1.0f;
            internal const float FAST_SPEED = 3.0f;
            internal const float FLIPPED_SPEED = 2.0f;
            internal const float Y_SPEED_LIMIT = 6f;
            internal const float Y_BUMP_VALUE = 500.0f;
        }

        internal struct EnemyScore
        {
            internal const int GOBLIN_SCORE = 400;
        }
        
        internal struct EnemyTimer
        {
            internal const double DESPAWN_TIMER = 1; // seconds
            /// <summary>
            /// Declared float, unlike the double DESPAWN_TIMER above it.
            /// </summary>
            internal const float RESPAWN_TIMER = 7;
        }

        internal struct Ghosts
        {
            /// <summary>
            /// Negative because screen Y grows downward in XNA, so rising means a decreasing Y.
            /// </summary>
            internal const float RISE_SPEED = -1f;
            internal const double DESPAWN_TIME = 5;
            internal const float LIGHT_STRENGTH = 1f; // Full opacity
            internal const float LIGHT_SIZE_MULTIPLIER = 2;
        }
    }
}
