namespace HuntForTheOneRing.Commands
{
    using Audio;
    using Factories;
    using GameObjects.Items;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a fish block from bottom: the block gives a fish.
    /// </summary>
    internal class GollumCollideFishBlockTop : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideFishBlockTop"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideFishBlockTop(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Only an upward hit counts: a negative Y velocity is upward, so a Gollum standing on
            // or falling onto the block gets nothing.
            if (gollum.GetYVelocity() < 0)
            {
                // The fish spawns SPAWN_POS_OFFSET above the block's top, at the block's X.
                Vector2 fishPosition = new Vector2(block.Hitbox.X, block.Hitbox.Y - ItemUtility.ItemPosition.SPAWN_POS_OFFSET);
                var fish = ItemFactory.Instance.CreateAnimatedFish(fishPosition.ToPoint());
                Game1.Instance.Level.GameObjectManager.Register(fish);

                var player = Game1.Instance.Players[PlayerIndex.One];
                // The points are added without the floating award over Gollum.
                new IncreasePlayerScore(ItemUtility.ItemScoring.FISH_SCORE, player, false).Execute();
                // The fish count rises by exactly one for each upward hit that reaches this point.
                player.FishCount += 1;
                AudioManager.Instance.PlayBark("collectcoin");

                // stops his jump and activates the block
                new BreakBrickBlock(gollum, block).Execute();
            }
        }
    }
}
