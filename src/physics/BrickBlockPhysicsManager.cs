namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// A block that jumps up when bumped and is pulled back down onto its place; its block bounds its position.
    /// </summary>
    internal class BrickBlockPhysicsManager : PhysicsManager
    {
        public BrickBlockPhysicsManager()
        {
            SetYVelocityBounds(PhysicsHelper.BRICK_BLOCK_Y_VELOCITY_BOUNDS);
        }
    }
}
