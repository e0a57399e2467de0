namespace HuntForTheOneRing.Commands
{
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an item and a block from right.
    /// </summary>
    internal class ItemCollideBlockRight : ICommand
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
        /// Initializes a new instance of the <see cref="ItemCollideBlockRight"/> class.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="block">Block.</param>
        public ItemCollideBlockRight(IItem item, IBlock block)
        {
            this.item = item;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // When the item's top is above the block's top and the vertical overlap is at most
            // INTERSECT_CHECK, the contact is treated as landing, not a side hit, and nothing
            // changes.
            if (block.Hitbox.Y > item.Hitbox.Y)
            {
                var intersected = Rectangle.Intersect(block.Hitbox, item.Hitbox);
                if (intersected.Size.Y <= ItemUtility.ItemPosition.INTERSECT_CHECK)
                {
                    return;
                }
            }

            // The item's right edge meets the block's left edge. Block Left 320 and item width 16
            // give X 304.
            int blockLeftPositionX = block.Hitbox.Left - item.Hitbox.Width;

            item.ChangeDirection();
            item.ForcePosition(new Vector2(blockLeftPositionX, item.Hitbox.Y));
        }
    }
}
