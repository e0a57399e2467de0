/*
 * Tuning constants for items: physics, spawn offsets, scores and a fish despawn timer.
 */
namespace HuntForTheOneRing.GameObjects.Items
{
    static class ItemUtility
    {
        internal struct ItemPhysics
        {
            internal const float STANDARD_SPEED = 1f;
            internal const float FAST_SPEED = 2.0f;
            internal const float THROWN_VALUE = 30.0f;
            internal const int Y_VELOCITY_LIMIT = 3;
            internal const int RING_Y_VELOCITY_LIMIT = 6;
        }

        internal struct ItemPosition
        {
            internal const int INTERSECT_CHECK = 2;
            internal const int SPAWN_POS_OFFSET = 18;
            internal const int PUP_SPAWN_OFFSET = 24;
        }

        internal struct ItemScoring
        {
            /// <summary>
            /// Holds the same 1000 as BlockScoring.POWERUP_SCORE but is a separate constant, so the
            /// two can drift apart.
            /// </summary>
            internal const int POWERUP_SCORE = 1000;
            internal const int FISH_SCORE = 200;
        }

        internal struct ItemTimer
        {
            internal const double FISH_DESPAWN_TIMER = 0.4; // seconds
        }
    }
}
