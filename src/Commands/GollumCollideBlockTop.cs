namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a block from bottom.
    /// </summary>
    internal class GollumCollideBlockTop : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideBlockTop"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideBlockTop(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Gollum is pinned just below the block's underside with zero vertical speed, so
            // hitting it from below stops the jump instead of passing through.
            var blockBottomPositionY = block.Hitbox.Bottom;
            gollum.ForcePosition(new Vector2(gollum.Hitbox.X, blockBottomPositionY));
            gollum.ForceYPosition(blockBottomPositionY);
            gollum.SetYVelocityZero();
            gollum.BoundTop(blockBottomPositionY);
            gollum.Halt();

            // The block is bumped rather than activated, and unlike BumpBrickBlock no sound is
            // played.
            block.Bump();
        }
    }
}
