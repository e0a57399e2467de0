namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an enemy and another from bottom.
    /// </summary>
    internal class EnemyCollideEnemyBottom : ICommand
    {
        /// <summary>
        /// Enemy 1.
        /// </summary>
        private IEnemy enemy1;

        /// <summary>
        /// Enemy 2.
        /// </summary>
        private readonly IEnemy enemy2;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnemyCollideEnemyBottom"/> class.
        /// </summary>
        /// <param name="enemy">Enemy 1.</param>
        /// <param name="enemy2">Enemy 2.</param>
        public EnemyCollideEnemyBottom(IEnemy enemy, IEnemy enemy2)
        {
            enemy1 = enemy;
            this.enemy2 = enemy2;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // enemy1 is set on top of enemy2, and BoundBottom gets the same Y that ForcePosition
            // uses. Example: enemy2 top 100, enemy1 height 16, so enemy1 Y becomes 84.
            int enemy2TopPosition = enemy2.Hitbox.Top - enemy1.Hitbox.Height;
            enemy1.BoundBottom(enemy2TopPosition);
            enemy1.ForcePosition(new Vector2(enemy1.Hitbox.X, enemy2TopPosition));
        }
    }
}
