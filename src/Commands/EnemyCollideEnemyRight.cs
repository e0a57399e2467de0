namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an enemy and another from right.
    /// </summary>
    internal class EnemyCollideEnemyRight : ICommand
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
        /// Initializes a new instance of the <see cref="EnemyCollideEnemyRight"/> class.
        /// </summary>
        /// <param name="enemy1">Enemy 1.</param>
        /// <param name="enemy2">Enemy 2.</param>
        public EnemyCollideEnemyRight(IEnemy enemy1, IEnemy enemy2)
        {
            this.enemy1 = enemy1;
            this.enemy2 = enemy2;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Both targets are computed before either enemy moves, since each uses the other's
            // hitbox. Example: enemy2 left 200, enemy1 width 16, so enemy1 X becomes 184, and
            // enemy2 starts at enemy1's right edge.
            var enemy1PositionXLeft = enemy2.Hitbox.Left - enemy1.Hitbox.Width;
            var enemy2PositionXRight = enemy1.Hitbox.Right;

            enemy1.ChangeDirection();
            enemy2.ChangeDirection();

            enemy1.ForcePosition(new Vector2(enemy1PositionXLeft, enemy1.Hitbox.Y));
            enemy2.ForcePosition(new Vector2(enemy2PositionXRight, enemy2.Hitbox.Y));
        }
    }
}
