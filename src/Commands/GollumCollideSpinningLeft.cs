namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy from top and right.
    /// </summary>
    internal class GollumCollideSpinningLeft : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideSpinningLeft"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="enemy">Enemy.</param>
        public GollumCollideSpinningLeft(IGollum gollum, IEnemy enemy)
        {
            this.enemy = enemy;
            this.gollum = gollum;
        }

        /// <summary>
        /// Executs a command.
        /// </summary>
        public void Execute()
        {
            int enemyRightPositionX = enemy.Hitbox.Right;

            // While downgrading, neither Gollum's position nor the enemy changes.
            if (!Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum.IsDowngrading)
            {
                gollum.ForcePosition(new Microsoft.Xna.Framework.Vector2(enemyRightPositionX, gollum.Hitbox.Y));

                // Gollum is pushed to the enemy's right edge and the enemy is hit on its right.
                // Unlike the plain enemy collision, Gollum is not downgraded.
                enemy.HitRight();
            }
        }
    }
}
