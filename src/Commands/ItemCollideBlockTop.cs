namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an item and a block from top.
    /// </summary>
    internal class ItemCollideBlockTop : ICommand
    {
        /// <summary>
        /// Item.
        /// </summary>
        private IItem item;

        /// <summary>
        /// Block.
        /// </summary>
        private readonly IBlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemCollideBlockTop"/> class.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="block">Block.</param>
        public ItemCollideBlockTop(IItem item, IBlock block)
        {
            this.item = item;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The item's top is pinned to the block's bottom, and the bound is set before the
            // move. Block Bottom 240 gives item Y 240.
            int blockBottomPositionY = block.Hitbox.Bottom;
            item.BoundTop(blockBottomPositionY);
            item.ForcePosition(new Vector2(item.Hitbox.X, blockBottomPositionY));
        }
    }
}
