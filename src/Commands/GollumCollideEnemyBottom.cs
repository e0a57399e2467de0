namespace HuntForTheOneRing.Commands
{
    using Audio;
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy or a boss from bottom: Gollum stomps it and bounces up.
    /// </summary>
    internal class GollumCollideEnemyBottom : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Enemy or boss Gollum lands on.
        /// </summary>
        private IGameObject enemy;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumCollideEnemyBottom"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="enemy">Enemy or boss.</param>
        public GollumCollideEnemyBottom(IGollum gollum, IGameObject enemy)
        {
            this.gollum = gollum;
            this.enemy = enemy;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // An enemy goes through GollumStompEnemy, which itself does nothing unless the enemy
            // is alive.
            if (enemy is IEnemy)
            {
                new GollumStompEnemy((IEnemy)enemy).Execute();
            }
            else if (enemy is IBoss && ((IBoss)enemy).BossConditionState.IsNormal())
            {
                // A boss is only hurt while its condition is normal, so one landing cannot hurt it
                // twice.
                AudioManager.Instance.PlayBark("bowserfall");
                ((IBoss)enemy).GetHurt();
            }

            // Gollum is set so his bottom rests on the object's top. Top 100 and height 32 give Y
            // 68.
            int enemyTopPositionY = enemy.Hitbox.Top - gollum.Hitbox.Height;
            gollum.ForceYPosition(enemyTopPositionY);
            // He bounces on every landing, even on a dead enemy or on a boss that is not normal.
            gollum.Bounce();
        }
    }
}
