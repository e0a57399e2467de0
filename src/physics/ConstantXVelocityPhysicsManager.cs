using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// Moves at a constant X speed, reversed by <see cref="ChangeDirection"/>, while gravity acts on Y.
    /// </summary>
    internal class ConstantXVelocityPhysicsManager : PhysicsManager
    {
        private float xSpeed;

        public ConstantXVelocityPhysicsManager(float xSpeed)
        {
            this.xSpeed = xSpeed;
            velocity.X = xSpeed;
        }

        public override void ChangeDirection()
        {
            xSpeed = -xSpeed;
            base.ChangeDirection();
        }

        public override void Update(GameTime gameTime)
        {
            velocity.X = xHeldAtZero ? 0 : xSpeed;
            base.Update(gameTime);
        }
    }
}
