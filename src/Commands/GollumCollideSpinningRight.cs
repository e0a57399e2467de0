namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and an enemy from top and left.
    /// </summary>
    internal class GollumCollideSpinningRight : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideSpinningRight"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="enemy">Enemy.</param>
        public GollumCollideSpinningRight(IGollum gollum, IEnemy enemy)
        {
            this.enemy = enemy;
            this.gollum = gollum;
        }

        /// <summary>
        /// Executs a command.
        /// </summary>
        public void Execute()
        {
            int enemyLeftPositionX = enemy.Hitbox.Left;

            // While downgrading, neither Gollum nor the enemy is affected.
            if (!Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum.IsDowngrading)
            {
                // Example: enemy left 200, Gollum width 16, so Gollum X becomes 184. The enemy is
                // then hit on its left, and Gollum is not downgraded.
                gollum.ForcePosition(new Microsoft.Xna.Framework.Vector2(enemyLeftPositionX - gollum.Hitbox.Width, gollum.Hitbox.Y));

                enemy.HitLeft();
            }
        }
    }
}
