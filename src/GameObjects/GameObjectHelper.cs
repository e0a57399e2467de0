/*
 * Shared draw-timer constants: a default frame time of 0.125, allowed bounds of 0.01 to 10, and a
 * speed modifier.
 */
namespace HuntForTheOneRing.GameObjects
{
    static class GameObjectHelper
    {
        internal const float DEFAULT_DRAW_TIME = 1f/8;
        internal const float LOW_DRAW_TIMER_BOUND = 0.01f;
        internal const float HIGH_DRAW_TIMER_BOUND = 10f;
        internal const float SPEED_CONTROL_MODIFIER = 2f;
    }
}
