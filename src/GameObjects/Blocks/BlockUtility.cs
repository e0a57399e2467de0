/*
 * Tuning constants for blocks: physics values, scores and timers.
 */
namespace HuntForTheOneRing.GameObjects.Blocks
{
    static class BlockUtility
    {
        internal struct BlockPhysics
        {
            internal const float STANDARD_SPEED = 1f;
            internal const float FAST_SPEED = 2.0f;
            internal const float BUMP_VALUE = 30.0f;
            internal const int Y_VELOCITY_LIMIT = 10;
            internal const int Y_VELOCITY_LIMIT_2 = 6;
            internal const int Y_BOUND_OFFSET = 16;
            
            /// <summary>
            /// Aliases of the block speeds, so NEARBY_MINIS is 1 and FAR_AWAY_MINIS is 2; changing
            /// STANDARD_SPEED or FAST_SPEED changes them too.
            /// </summary>
            internal const float NEARBY_MINIS = STANDARD_SPEED;
            internal const float FAR_AWAY_MINIS = FAST_SPEED;
        }

        internal struct BlockScoring
        {
            internal const int POWERUP_SCORE = 1000;     
            internal const int FISH_BRICK_BLOCK_SCORE = 50;

        }

        internal struct BlockTimer
        {
            internal const double DESPAWN_TIMER = 0.5; // seconds
            internal const double HIT_TIMER = 0.2; // seconds
            internal const double TRANSFORM_TIMER = 0.3; // seconds

            /// <summary>
            /// Declared float, unlike the double timers above it.
            /// </summary>
            internal const float FISH_BRICK_BLOCK_ACTIVE_DURATION = 6.0f; // seconds
        }

    }
}
