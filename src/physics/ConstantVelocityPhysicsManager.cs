/*
 * Moves a body at a fixed velocity with no gravity, restoring the stored velocity before each move
 * so forces and zeroing between updates don't alter its motion.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// Moves at a constant velocity with no gravity, like a floating ghost.
    /// </summary>
    internal class ConstantVelocityPhysicsManager : PhysicsManager
    {
        private Vector2 constantVelocity;

        public ConstantVelocityPhysicsManager(Vector2 velocity)
        {
            constantVelocity = velocity;
            // The bounds equal the velocity's own magnitudes, so clamping never shrinks it.
            velocityBounds = new Vector2(System.Math.Abs(velocity.X), System.Math.Abs(velocity.Y));
            this.velocity = velocity;
        }

        protected override float Gravity => 0;

        public override void ChangeDirection()
        {
            // Only X flips, and it flips in the stored velocity so the next Update keeps it; e.g.
            // (2, -1) becomes (-2, -1).
            constantVelocity.X = -constantVelocity.X;
            base.ChangeDirection();
        }

        public override void Update(GameTime gameTime)
        {
            velocity = constantVelocity;
            base.Update(gameTime);
        }
    }
}
