namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a block from left.
    /// </summary>
    internal class GollumCollideBlockLeft : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideBlockLeft"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideBlockLeft(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Only X changes: Gollum's left edge goes to the block's right edge, e.g. a block
            // spanning 64 to 96 puts him at 96, and his vertical motion is left alone.
            int blockRightPositionX = block.Hitbox.Right;
            gollum.ForceXPosition(blockRightPositionX);
        }
    }
}
