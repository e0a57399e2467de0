namespace HuntForTheOneRing.Commands
{
    using Factories;
    using GameObjects.Blocks;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to spawn mini blocks when a block is destroyed.
    /// </summary>
    internal class SpawnMiniBlock : ICommand
    {
        /// <summary>
        /// Block based on whose position mini blocks are spawned.
        /// </summary>
        private IBlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpawnMiniBlock"/> class.
        /// </summary>
        /// <param name="block">Block.</param>
        public SpawnMiniBlock(IBlock block)
        {
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The position is read once, so all four mini blocks start from the same point.
            Vector2 blockPosition = block.Position;

            // Each pair shares a speed magnitude and differs only in sign, so the pieces fly out
            // evenly: one near and one far on each side.
            IBlock qbRight = BlockFactory.Instance.CreateMiniBlock(blockPosition.ToPoint(), BlockUtility.BlockPhysics.NEARBY_MINIS);
            IBlock qbSuperRight = BlockFactory.Instance.CreateMiniBlock(blockPosition.ToPoint(), BlockUtility.BlockPhysics.FAR_AWAY_MINIS);
            IBlock qbLeft = BlockFactory.Instance.CreateMiniBlock(blockPosition.ToPoint(), -BlockUtility.BlockPhysics.NEARBY_MINIS);
            IBlock qbSuperLeft = BlockFactory.Instance.CreateMiniBlock(blockPosition.ToPoint(), -BlockUtility.BlockPhysics.FAR_AWAY_MINIS);

            // Each mini block is registered after it is created, and before the broken block is
            // removed by its caller.
            Game1.Instance.Level.GameObjectManager.Register(qbRight);
            Game1.Instance.Level.GameObjectManager.Register(qbSuperRight);
            Game1.Instance.Level.GameObjectManager.Register(qbLeft);
            Game1.Instance.Level.GameObjectManager.Register(qbSuperLeft);
        }
    }
}
