namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between the Ring and a block from bottom. The Ring bounces off.
    /// </summary>
    internal class RingCollideBlockBottom : ICommand
    {
        /// <summary>
        /// Ring.
        /// </summary>
        private IItem ring;

        /// <summary>
        /// Block.
        /// </summary>
        private readonly IBlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="RingCollideBlockBottom"/> class.
        /// </summary>
        /// <param name="ring">Ring.</param>
        /// <param name="block">Block.</param>
        public RingCollideBlockBottom(IItem ring, IBlock block)
        {
            this.ring = ring;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The Ring is set so its bottom meets the block's top. Top 200 and height 16 give Y
            // 184.
            int blockTopPositionY = block.Hitbox.Top - ring.Hitbox.Height;
            ring.ForcePosition(new Vector2(ring.Hitbox.X, blockTopPositionY));
            // Unlike other items, the Ring does not rest on the block but bounces up.
            ring.BounceUp();
        }
    }
}
