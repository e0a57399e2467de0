/*
 * Rock projectile tuning: shatter time, movement force, velocity bound and velocity.
 */
namespace HuntForTheOneRing.GameObjects.Projectiles
{
    static class ProjectileHelper
    {
        internal const float ROCK_SHATTER_TIME = 0.5f;
        internal const float ROCK_MOVEMENT_FORCE = -1250f;
        internal const float ROCK_VELOCITY_BOUND = 3f;
        internal const float ROCK_VELOCITY = 2f;

    }
}
