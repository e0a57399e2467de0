namespace HuntForTheOneRing.NightmareMode.Spawners.SpawnerStates
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// The state of a spawner that waits a random time, then tries to become activated
    /// </summary>
    internal class IdleSpawnerState : ISpawnerState
    {
        private static readonly System.Random random = new System.Random();

        private readonly ISpawner spawner;

        private double waitTime;

        private double timeWaited;

        public IdleSpawnerState(ISpawner spawner)
        {
            this.spawner = spawner;
            RestartWait();
        }

        public void Update(GameTime gameTime)
        {
            timeWaited += gameTime.ElapsedGameTime.TotalSeconds;

            // the spawner changes its own state when it is activated
            if (timeWaited >= waitTime && !spawner.ActivateSpawner())
            {
                RestartWait();
            }
        }

        /// <summary>
        /// Holds the spawner off by starting the wait over
        /// </summary>
        public void AbortSpawning()
        {
            RestartWait();
        }

        private void RestartWait()
        {
            timeWaited = 0;
            waitTime = SpawnerHelper.SPAWN_MIN_TIME + random.NextDouble() * SpawnerHelper.SPAWNER_TIME_RANGE;
        }
    }
}
