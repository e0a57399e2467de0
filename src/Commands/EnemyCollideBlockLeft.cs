namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an enemy and a block from left.
    /// </summary>
    internal class EnemyCollideBlockLeft : ICommand
    {
        /// <summary>
        /// Enemy.
        /// </summary>
        private IEnemy enemy;

        /// <summary>
        /// Block.
        /// </summary>
        private readonly IBlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnemyCollideBlockLeft"/> class.
        /// </summary>
        /// <param name="enemy">Enemy.</param>
        /// <param name="block">Block.</param>
        public EnemyCollideBlockLeft(IEnemy enemy, IBlock block)
        {
            this.enemy = enemy;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // A block lower than the enemy's top that overlaps it by 2 pixels or fewer vertically
            // counts as touching its top edge and is ignored, so that shallow contact does not
            // turn the enemy around.
            if (block.Hitbox.Y > enemy.Hitbox.Y)
            {
                var intersected = Rectangle.Intersect(block.Hitbox, enemy.Hitbox);
                if (intersected.Size.Y <= 2)
                {
                    return;
                }
            }

            // Otherwise the enemy reverses and its left edge is set to the block's right edge,
            // e.g. Right 96 gives X 96.
            int blockRightPositionX = block.Hitbox.Right;

            enemy.ChangeDirection();
            enemy.ForcePosition(new Vector2(blockRightPositionX, enemy.Hitbox.Y));
        }
    }
}
