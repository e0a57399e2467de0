namespace HuntForTheOneRing.Commands
{
    using HuntForTheOneRing.GameObjects.Enemies;
    using HuntForTheOneRing.Interfaces;

    /// <summary>
    /// A command to make one enemy kill another.
    /// </summary>
    internal class EnemyKillEnemy2 : ICommand
    {
        /// <summary>
        /// A field that holds the first enemy.
        /// </summary>
        private readonly IEnemy enemy1;

        /// <summary>
        /// A field that holds the second enemy.
        /// </summary>
        private readonly IEnemy enemy2;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnemyKillEnemy2"/> class.
        /// </summary>
        /// <param name="enemy1">An enemy.</param>
        /// <param name="enemy2">Another enemy.</param>
        public EnemyKillEnemy2(IEnemy enemy1, IEnemy enemy2)
        {
            this.enemy1 = enemy1;
            this.enemy2 = enemy2;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // enemy2 is the victim. enemy1 is credited with the kill.
            enemy2.Shot();

            // The cast throws unless enemy1 is a Goblin. The post-increment scores the previous
            // kill count. The points always go to player one.
            new IncreasePlayerScoreByStreak(((Goblin)enemy1).KillCount++, Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One]).Execute();
        }
    }
}
