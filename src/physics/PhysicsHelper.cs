/*
 * Holds fixed physics constants: gravity, an expected frame rate, a drag dead zone, Gollum's
 * horizontal drag coefficient and a vertical velocity bound for brick blocks.
 */
namespace HuntForTheOneRing.Physics
{
    // ReSharper disable once InconsistentNaming
    internal static class PhysicsHelper
    {
        internal const float GRAVITY_MAGNITUDE = 0.8f;

        internal const float EXPECTED_FPS = 30f;

        internal const float DRAG_DEADZONE = 0.1f;

        internal const float GOLLUM_X_DRAG_COEFFICIENT = 0.2f;

        internal const float BRICK_BLOCK_Y_VELOCITY_BOUNDS = 2f;
    }
}
