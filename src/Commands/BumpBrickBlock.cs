namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;
    using HuntForTheOneRing.Audio;

    /// <summary>
    /// A command to handle collisions between Gollum and a brick block from bottom.
    /// </summary>
    internal class BumpBrickBlock : ICommand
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
        /// Initializes a new instance of the <see cref="BumpBrickBlock"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public BumpBrickBlock(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The bump sound plays on every underside hit, before any position change.
            AudioManager.Instance.PlayBark("bump");
            // As in BreakBrickBlock, Gollum is pinned below the block with zero vertical speed, so
            // a jump into its underside stops there.
            var blockBottomPositionY = block.Hitbox.Bottom;
            gollum.ForcePosition(new Vector2(gollum.Hitbox.X, blockBottomPositionY));
            gollum.ForceYPosition(blockBottomPositionY);
            gollum.SetYVelocityZero();
            gollum.BoundTop(blockBottomPositionY);
            gollum.Halt();

            // The block is bumped rather than activated.
            block.Bump();
        }
    }
}
