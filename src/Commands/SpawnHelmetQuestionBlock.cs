namespace HuntForTheOneRing.Commands
{
    using Factories;
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;
    using HuntForTheOneRing.Audio;

    /// <summary>
    /// A command to spawn Helmet when a question block is hit from a top.
    /// </summary>
    internal class SpawnHelmetQuestionBlock : ICommand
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
        /// Initializes a new instance of the <see cref="SpawnHelmetQuestionBlock"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public SpawnHelmetQuestionBlock(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Unlike the hidden-block commands, this runs for any Gollum velocity.
            AudioManager.Instance.PlayBark("bump");
            var blockBottomPositionY = block.Hitbox.Bottom;
            // Gollum's top is pinned to the block's bottom with Y velocity zeroed and an upper
            // bound set. Block Bottom 160 gives Gollum Y 160.
            gollum.ForcePosition(new Vector2(gollum.Hitbox.X, blockBottomPositionY));
            gollum.ForceYPosition(blockBottomPositionY);
            gollum.SetYVelocityZero();
            gollum.BoundTop(blockBottomPositionY);
            gollum.Halt();

            // The helmet spawns SPAWN_POS_OFFSET above the block's top, at the block's X.
            Vector2 powerUpPosition = new Vector2(block.Hitbox.X, block.Hitbox.Y - ItemUtility.ItemPosition.SPAWN_POS_OFFSET);
            var item = ItemFactory.Instance.CreateHelmet(powerUpPosition.ToPoint());
            Game1.Instance.Level.GameObjectManager.Register(item);

            // The block is activated only after the helmet is registered.
            block.Activate();
        }
    }
}
