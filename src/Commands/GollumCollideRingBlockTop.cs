namespace HuntForTheOneRing.Commands
{
    using Audio;
    using Factories;
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a ring block from bottom: the block gives the Ring.
    /// </summary>
    internal class GollumCollideRingBlockTop : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideRingBlockTop"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideRingBlockTop(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Only an upward hit counts; a Gollum standing on the block or falling onto it gets no
            // Ring.
            if (gollum.GetYVelocity() < 0)
            {
                AudioManager.Instance.PlayBark("bump");
                // The Ring spawns SPAWN_POS_OFFSET above the block's top, at the block's X.
                Vector2 ringPosition = new Vector2(block.Hitbox.X, block.Hitbox.Y - ItemUtility.ItemPosition.SPAWN_POS_OFFSET);
                var ring = ItemFactory.Instance.CreateRing(ringPosition.ToPoint());
                // The Ring is registered before the block is activated and his jump stopped.
                Game1.Instance.Level.GameObjectManager.Register(ring);

                // stops his jump and activates the block
                new BreakBrickBlock(gollum, block).Execute();
            }
        }
    }
}
