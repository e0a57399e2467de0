namespace HuntForTheOneRing.NightmareMode
{
    /// <summary>
    /// A static class containing constants that describe the behaviour of Nightmare mode
    /// </summary>
    internal static class NightmareModeHelper
    {
        /// <summary>
        /// The speed of an attacking ghost
        /// </summary>
        private const float GHOST_ATTACK_SPEED = 2f;

        /// <summary>
        /// The velocities (along one axis) of the attacking ghosts, indexed like their spawn points:
        /// from the right or bottom edge inwards, toward Gollum (who is on the same line), from the left or top edge inwards
        /// </summary>
        internal static readonly float[] ATTACK_VELOCITIES = { -GHOST_ATTACK_SPEED, 0f, GHOST_ATTACK_SPEED };
    }
}
