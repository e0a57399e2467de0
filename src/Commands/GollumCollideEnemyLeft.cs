namespace HuntForTheOneRing.Commands
{
    using HuntForTheOneRing.GameObjects.Enemies;
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy from left.
    /// </summary>
    internal class GollumCollideEnemyLeft : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideEnemyLeft"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="enemy">Enemy.</param>
        public GollumCollideEnemyLeft(IGollum gollum, IEnemy enemy)
        {
            this.enemy = enemy;
            this.gollum = gollum;
        }

        /// <summary>
        /// Executs a command.
        /// </summary>
        public void Execute()
        {
            // While player one's Gollum is already downgrading, this collision does nothing. There
            // is no push-back and no second downgrade.
            if (!Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum.IsDowngrading)
            {
                // Gollum is moved to the enemy's right edge, out of its hitbox, before the
                // downgrade runs.
                int enemyRightPositionX = enemy.Hitbox.Right;
                gollum.ForcePosition(new Microsoft.Xna.Framework.Vector2(enemyRightPositionX, gollum.Hitbox.Y));

                new GollumDowngradeCommand().Execute();
            }
        }
    }
}
