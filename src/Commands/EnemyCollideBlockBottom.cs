namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;
    using HuntForTheOneRing.Audio;

    /// <summary>
    /// A command to handle collisions between an enemy and a block from bottom.
    /// </summary>
    internal class EnemyCollideBlockBottom : ICommand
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
        /// Initializes a new instance of the <see cref="EnemyCollideBlockBottom"/> class.
        /// </summary>
        /// <param name="enemy">Enemy.</param>
        /// <param name="block">Block.</param>
        public EnemyCollideBlockBottom(IEnemy enemy, IBlock block)
        {
            this.enemy = enemy;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // A hit block kills the enemy instead of carrying it. The return skips the snap onto
            // the block's top.
            if (block.Hit)
            {
                enemy.Shot();
                enemy.Die();
                AudioManager.Instance.PlayBark("kick");
                var p = Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One];
                // KillStreak++ is a post-increment: the streak from before this kill is scored,
                // then the streak grows by one.
                new IncreasePlayerScoreByStreak(p.Gollum.KillStreak++, p).Execute();

                return;
            }

            // This puts the enemy's bottom edge on the block's top. Example: block top 200, enemy
            // height 16, so Y becomes 184.
            int blockTopPositionY = block.Hitbox.Top - enemy.Hitbox.Height;
            enemy.BoundBottom(blockTopPositionY);
            enemy.ForcePosition(new Vector2(enemy.Hitbox.X, blockTopPositionY));
        }
    }
}
