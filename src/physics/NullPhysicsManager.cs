using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// A physics manager that never moves its body.
    /// </summary>
    internal class NullPhysicsManager : PhysicsManager
    {
        public override void ApplyForce(Vector2 forceToApply)
        {
        }

        public override void Update(GameTime gameTime)
        {
        }
    }
}
