namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using GameObjects.Enemies;
    using HuntForTheOneRing.Audio;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy from top. Enemy dies.
    /// </summary>
    internal class GollumStompEnemy : ICommand
    {
        /// <summary>
        /// Enemy.
        /// </summary>
        private IEnemy enemy;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumStompEnemy"/> class.
        /// </summary>
        /// <param name="enemy">Enemy.</param>
        public GollumStompEnemy(IEnemy enemy)
        {
            this.enemy = enemy;
        }

        /// <summary>
        /// Executs a command.
        /// </summary>
        public void Execute()
        {
            // Only an alive enemy is stomped; a dead one gives no sound, no kill and no points.
            if (enemy.EnemyConditionState is GameObjects.Enemies.EnemyConditionState.AliveState)
            {
                AudioManager.Instance.PlayBark("stomp");

                enemy.Die();

                var p = Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One];
                // Post-increment: the streak before this kill is passed, then raised. The first
                // kill passes 0 and earns STREAK_1.
                new IncreasePlayerScoreByStreak(p.Gollum.KillStreak++, p).Execute();
            }
        }
    }
}
