namespace HuntForTheOneRing.NightmareMode.Spawners.SpawnerStates
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// The state of a ghoul mound that prepares an enemy: the enemy peeks out twice, then is launched out of the mound
    /// </summary>
    internal class PreparingSpawnerState : ISpawnerState
    {
        /// <summary>
        /// The time that each peek lasts -- half of the time between the two peeks
        /// </summary>
        private const double PEEK_LENGTH =
            SpawnerHelper.PREPARE_LENGTH * (SpawnerHelper.PREP_SECOND_MODIFIER - SpawnerHelper.PREP_FIRST_MODIFIER) / 2;

        private readonly EnemySpawningGhoulMound mound;

        private double timePrepared;

        private bool peeking;

        public PreparingSpawnerState(EnemySpawningGhoulMound mound)
        {
            this.mound = mound;
            timePrepared = 0;
            peeking = false;
        }

        public void Update(GameTime gameTime)
        {
            timePrepared += gameTime.ElapsedGameTime.TotalSeconds;

            if (timePrepared >= SpawnerHelper.PREPARE_LENGTH)
            {
                mound.Hide();
                mound.SpawnEnemy();
                mound.SpawningState = new CooldownSpawnerState(mound);
                return;
            }

            bool shouldPeek = IsPeekTime(SpawnerHelper.PREP_FIRST_MODIFIER) || IsPeekTime(SpawnerHelper.PREP_SECOND_MODIFIER);
            if (shouldPeek != peeking)
            {
                peeking = shouldPeek;
                if (peeking)
                {
                    mound.Peek();
                }
                else
                {
                    mound.Hide();
                }
            }
        }

        /// <summary>
        /// The enemy hides back in the mound and the spawner starts waiting again
        /// </summary>
        public void AbortSpawning()
        {
            mound.Hide();
            mound.SpawningState = new IdleSpawnerState(mound);
        }

        private bool IsPeekTime(double modifier)
        {
            double peekStart = SpawnerHelper.PREPARE_LENGTH * modifier;
            return timePrepared >= peekStart && timePrepared < peekStart + PEEK_LENGTH;
        }
    }
}
