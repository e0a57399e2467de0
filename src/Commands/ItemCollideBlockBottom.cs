namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an item and a block from bottom.
    /// </summary>
    internal class ItemCollideBlockBottom : ICommand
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
        /// Initializes a new instance of the <see cref="ItemCollideBlockBottom"/> class.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="block">Block.</param>
        public ItemCollideBlockBottom(IItem item, IBlock block)
        {
            this.item = item;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The item is set so its bottom rests on the block's top. Top 200 and height 16 give Y
            // 184.
            int blockTopPositionY = block.Hitbox.Top - item.Hitbox.Height;
            // The bound is set before the item is moved onto the block.
            item.BoundBottom(blockTopPositionY);
            item.ForcePosition(new Vector2(item.Hitbox.X, blockTopPositionY));
        }
    }
}
