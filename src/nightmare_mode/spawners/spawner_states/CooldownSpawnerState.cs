namespace HuntForTheOneRing.NightmareMode.Spawners.SpawnerStates
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// The state of a spawner that has just spawned an enemy and cools down before it can spawn another
    /// </summary>
    internal class CooldownSpawnerState : ISpawnerState
    {
        private readonly ISpawner spawner;

        private double timeCooled;

        public CooldownSpawnerState(ISpawner spawner)
        {
            this.spawner = spawner;
            timeCooled = 0;
        }

        public void Update(GameTime gameTime)
        {
            timeCooled += gameTime.ElapsedGameTime.TotalSeconds;

            if (timeCooled >= SpawnerHelper.POST_SPAWN_COOLDOWN)
            {
                spawner.SpawningState = new IdleSpawnerState(spawner);
            }
        }

        /// <summary>
        /// Holds the spawner off by starting the cooldown over
        /// </summary>
        public void AbortSpawning()
        {
            timeCooled = 0;
        }
    }
}
