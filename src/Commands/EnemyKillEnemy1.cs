namespace HuntForTheOneRing.Commands
{
    using HuntForTheOneRing.GameObjects.Enemies;
    using HuntForTheOneRing.Interfaces;

    /// <summary>
    /// A command to make one enemy kill another.
    /// </summary>
    internal class EnemyKillEnemy1 : ICommand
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
        /// Initializes a new instance of the <see cref="EnemyKillEnemy1"/> class.
        /// </summary>
        /// <param name="enemy1">An enemy.</param>
        /// <param name="enemy2">Another enemy.</param>
        public EnemyKillEnemy1(IEnemy enemy1, IEnemy enemy2)
        {
            this.enemy1 = enemy1;
            this.enemy2 = enemy2;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // enemy1 is the victim. enemy2 is credited with the kill.
            enemy1.Shot();

            // The cast throws unless enemy2 is a Goblin. KillCount++ scores the count from before
            // this kill, then increments it. The points always go to player one.
            new IncreasePlayerScoreByStreak(((Goblin)enemy2).KillCount++, Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One]).Execute();
        }
    }
}
