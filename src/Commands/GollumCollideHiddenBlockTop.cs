namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to handle collisions between Gollum and a hidden block from bottom: the block turns into a used block.
    /// </summary>
    internal class GollumCollideHiddenBlockTop : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideHiddenBlockTop"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideHiddenBlockTop(IGollum gollum, IBlock block)
        {
            // Execute acts only on a Gollum moving up; a Gollum standing on the block or falling
            // onto it leaves it unchanged.
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // A hidden block is only there for a Gollum jumping up into it.
            if (gollum.GetYVelocity() < 0)
            {
                // stops his jump and activates the block
                new BreakBrickBlock(gollum, block).Execute();
            }
        }
    }
}
