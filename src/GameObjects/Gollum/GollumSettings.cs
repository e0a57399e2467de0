namespace HuntForTheOneRing.GameObjects.Gollum
{
    static class GollumSettings
    {
        internal const float GOLLUM_MOVEMENT_FORCE = 1f;
        /// <summary>
        /// Sprint multiplier. ADDED_SPRINT and SPRINT_MODIFIER_OFFSET are tuned alongside it.
        /// </summary>
        internal const float FULL_SPRINT = 1.3f;
        internal const float MAX_X_DRAG = 0.2f;
        internal const float X_VELOCITY_BOUND = 2.5f;
        internal const float Y_VELOCITY_BOUND = 7f;
        internal const float HELD_JUMP_FORCE = 3.5f;
        /// <summary>
        /// Negative is upward, since screen Y grows downward. The zero X force means a bounce never
        /// pushes sideways.
        /// </summary>
        internal const float BOUNCE_FORCE_Y = -10000;
        internal const float BOUNCE_FORCE_X = 0;
        internal const float TRANSITION_TIME = 2; // seconds
        internal const float DEATH_VELOCITY = 3;
        internal const float INVINCIBILITY_TIME = 5;
        internal const float SHOOT_DELAY = 1;
        /// <summary>
        /// This is larger than Y_VELOCITY_BOUND (9 vs 7).
        /// </summary>
        internal const float INITIAL_JUMP_FORCE = 9f;
        internal const float RING_TIME = 6;

        // Extreme cornercase modifiers:
        internal const float JUMP_MODIFIER = 0.6f; // Multiplier modifier for jump suppression    (0.to 1.0f)
        internal const float JUMP_BOUND = 1000f; // Sets a bound on how high gollum can jump.
        internal const int HELD_JUMP_DELAY = 3; // Num frames Gollum can not accelerate because of a held Jump
        internal const float FALLING_CHECK = 1.6f; // The effects of jump suppression aren't applied because Gollum is either defo falling or barely in the air.
        internal const float ADDED_SPRINT = 0.6f; // Added from shift when sprinting.
        internal const float LOW_X_VELOCITY_CHECK = 0.01f; // When jump is held and gollum is maxed out, check to see if he's been left behind by a sprint.
        internal const float AIR_MOVEMENT_DEC = 3; // Gollum moves quicker in the air. This is outright division by this constant.  
        internal const float JUMP_TRIGGER_DELAY = 0.2f;
        internal const float SPRINT_MODIFIER_OFFSET = 0.05f;
        internal const float X_DRAG_LIMIT = 1000;
        internal const float X_EXTREME_VELOCITY_BOUND = 100000;
    }
}
