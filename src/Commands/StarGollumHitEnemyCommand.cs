namespace HuntForTheOneRing.Commands
{
    using Audio;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between star Gollum and an enemy. Enemy is knocked out.
    /// </summary>
    internal class StarGollumHitEnemyCommand : ICommand
    {
        /// <summary>
        /// Enemy.
        /// </summary>
        private IEnemy enemy;

        /// <summary>
        /// Initializes a new instance of the <see cref="StarGollumHitEnemyCommand"/> class.
        /// </summary>
        /// <param name="enemy">Enemy.</param>
        public StarGollumHitEnemyCommand(IEnemy enemy)
        {
            this.enemy = enemy;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            AudioManager.Instance.PlayBark("kick");

            enemy.Shot();

            var p = Game1.Instance.Players[PlayerIndex.One];
            // The post-increment passes the streak from before this kill. A first kill scores with
            // 0 and leaves the streak at 1.
            new IncreasePlayerScoreByStreak(p.Gollum.KillStreak++, p).Execute();
        }
    }
}
