namespace HuntForTheOneRing.Commands
{
    using HuntForTheOneRing.GameObjects.Enemies;
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy from right.
    /// </summary>
    internal class GollumCollideEnemyRight : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Enemy.
        /// </summary>
        private IEnemy enemy;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumCollideEnemyRight"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="enemy">Enemy.</param>
        public GollumCollideEnemyRight(IGollum gollum, IEnemy enemy)
        {
            this.enemy = enemy;
            this.gollum = gollum;
        }

        /// <summary>
        /// Executs a command.
        /// </summary>
        public void Execute()
        {
            // During an ongoing downgrade the collision is ignored, so one hit cannot downgrade
            // twice.
            if (!Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum.IsDowngrading)
            {
                int enemyLeftPositionX = enemy.Hitbox.Left;
                // Gollum's right edge is placed on the enemy's left edge. Example: enemy left 200,
                // Gollum width 16, so X becomes 184.
                gollum.ForcePosition(new Microsoft.Xna.Framework.Vector2(enemyLeftPositionX - gollum.Hitbox.Width, gollum.Hitbox.Y));

                new GollumDowngradeCommand().Execute();
            }
        }
    }
}
