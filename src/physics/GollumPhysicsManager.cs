namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// Gollum's physics: gravity, and an X drag that slows him to a stop when he is not running.
    /// </summary>
    internal class GollumPhysicsManager : PhysicsManager
    {
        public GollumPhysicsManager()
        {
            SetXDrag(PhysicsHelper.GOLLUM_X_DRAG_COEFFICIENT);
        }
    }
}
