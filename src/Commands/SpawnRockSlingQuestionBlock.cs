namespace HuntForTheOneRing.Commands
{
    using Factories;
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;
    using HuntForTheOneRing.Audio;

    /// <summary>
    /// A command to spawn a Rock Sling when a question block is hit from a top.
    /// </summary>
    internal class SpawnRockSlingQuestionBlock : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Block.
        /// </summary>
        private IBlock block;

        /// <summary>
        /// The spawned powerup.
        /// </summary>
        private IItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpawnRockSlingQuestionBlock"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public SpawnRockSlingQuestionBlock(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            AudioManager.Instance.PlayBark("bump");
            // Gollum is snapped to the block's bottom edge and stopped before anything spawns, so
            // the upward move ends at the block instead of passing into it.
            var blockBottomPositionY = block.Hitbox.Bottom;
            gollum.ForcePosition(new Vector2(gollum.Hitbox.X, blockBottomPositionY));
            gollum.ForceYPosition(blockBottomPositionY);
            gollum.SetYVelocityZero();
            gollum.BoundTop(blockBottomPositionY);
            gollum.Halt();

            // Y grows downward in screen coordinates, so subtracting the offset places the sling
            // above the block.
            Vector2 powerUpPosition = new Vector2(block.Hitbox.X, block.Hitbox.Y - ItemUtility.ItemPosition.SPAWN_POS_OFFSET);
            item = ItemFactory.Instance.CreateRockSling(powerUpPosition.ToPoint());
            Game1.Instance.Level.GameObjectManager.Register(item);

            // Activation runs after the item exists. The Block base only bumps and schedules the
            // used-block swap on its first activation.
            block.Activate();
        }
    }
}
