namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an enemy and another from left.
    /// </summary>
    internal class EnemyCollideEnemyLeft : ICommand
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
        /// Initializes a new instance of the <see cref="EnemyCollideEnemyLeft"/> class.
        /// </summary>
        /// <param name="enemy">Enemy 1.</param>
        /// <param name="enemy2">Enemy 2.</param>
        public EnemyCollideEnemyLeft(IEnemy enemy, IEnemy enemy2)
        {
            this.enemy1 = enemy;
            this.enemy2 = enemy2;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Both targets are read before anything moves, because each depends on the other's
            // current hitbox. Example: enemy1 left 200, enemy2 width 16, so enemy2 X becomes 184.
            var enemy1PositionXRight = enemy2.Hitbox.Right;
            var enemy2PositionXLeft = enemy1.Hitbox.Left - enemy2.Hitbox.Width;

            enemy1.ChangeDirection();
            enemy2.ChangeDirection();

            enemy1.ForcePosition(new Vector2(enemy1PositionXRight, enemy1.Hitbox.Y));
            enemy2.ForcePosition(new Vector2(enemy2PositionXLeft, enemy2.Hitbox.Y));
        }
    }
}
