namespace HuntForTheOneRing.Commands
{
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between an item and a block from left.
    /// </summary>
    internal class ItemCollideBlockLeft : ICommand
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
        /// Initializes a new instance of the <see cref="ItemCollideBlockLeft"/> class.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="block">Block.</param>
        public ItemCollideBlockLeft(IItem item, IBlock block)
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

            // The item turns around and its left edge is set on the block's right edge, keeping
            // its Y.
            int blockRightPositionX = block.Hitbox.Right;

            item.ChangeDirection();
            item.ForcePosition(new Vector2(blockRightPositionX, item.Hitbox.Y));
        }
    }
}
