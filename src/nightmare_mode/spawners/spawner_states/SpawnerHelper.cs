namespace HuntForTheOneRing.NightmareMode.Spawners.SpawnerStates
{
    /// <summary>
    /// A static class containing constants that describe the behaviour for the different types of spawners
    /// </summary>
    internal static class SpawnerHelper
    {
        /// <summary>
        /// Random variables for the different behaviour that should be characterized by chance
        /// </summary>
        internal readonly struct Random
        {
            /// <summary>
            /// The probability that a Goblin should be spawned from a spawner if orcs are to be spawned from it
            /// </summary>
            /// <examples>
            /// A goblin sp,awner is different from an orc spawner in that is spawns Goblins instead of Orcs (surprisingly),
            /// yet Goblin spawners can spawn Orcs in addition to Goblins
            /// </examples>
            internal const double GOBLIN_SPAWN_PROBABILITY = 0.3;

            /// <summary>
            /// The probability that a spawner will become activated
            /// </summary>
            internal const double SPAWNER_ACTIVATE_PROBABILITY = 0.25;
        }

        /// <summary>
        /// The time that must pass after the spawner spawns an enemy for the spawner to spawn another
        /// </summary>
        internal const double SPAWNER_COOLDOWN = 0.1;

        /// <summary>
        /// The time that the spawner 'prepares' before spawning an enemy -- includes peekingss
        /// </summary>
        internal const double PREPARE_LENGTH = 2;

        /// <summary>
        /// The modifier to get the amount of time that has passed during the preparation period that requires the 1st peek
        /// </summary>
        internal const double PREP_FIRST_MODIFIER = 1d / 3d;

        /// <summary>
        /// The modifier to get the amount of the time that has passed during the preperation period that requires the 2nd peek
        /// </summary>
        internal const double PREP_SECOND_MODIFIER = 2d / 3d;

        /// <summary>
        /// The time that a spawner must with for after it spawns an enemy before it can spawn another
        /// </summary>
        internal const double POST_SPAWN_COOLDOWN = 2;

        /// <summary>
        /// The minimum amount of time that a spawner must wait before it can spawn an enemy
        /// </summary>
        internal const double SPAWN_MIN_TIME = 5;

        /// <summary>
        /// The range of time that a spawner can wait before is spawns an enemy
        /// </summary>
        internal const double SPAWNER_TIME_RANGE = 5;

        /// <summary>
        /// The maximum distance that a spawner can be away from Gollum for the spawner to become activated
        /// </summary>
        internal const double SPAWNER_ACTIVE_DISTANCE = 750;

        /// <summary>
        /// The minimum amount of time that an enemy must wait after being construction before the spawner 
        /// </summary>
        internal const double ENEMY_LAUNCH_DELAY = 0.01;

        /// <summary>
        /// The offset from a spawner's X-position to that of its tripwire's X-position
        /// </summary>
        internal const int TRIPWIRE_OFFSET = -8;
    }
}
