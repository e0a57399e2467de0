/*
 * Handles Gollum touching a hidden power-up block: if he is rising, it pins him just below the
 * block, stops his upward motion, spawns a ration above it and activates the block.
 */
namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;
    using Factories;
    using Audio;
    using GameObjects.Items;

    internal class GollumCollidePowerUpHiddenBlockTop : ICommand
    {
        private IGollum gollum;

        private IBlock block;

        public GollumCollidePowerUpHiddenBlockTop(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        public void Execute()
        {
            // Screen Y grows downward, so a negative velocity means Gollum is moving up; touching
            // the block while falling or standing does nothing.
            if (gollum.GetYVelocity() < 0)
            {
                var blockBottomPositionY = block.Hitbox.Bottom;
                gollum.ForcePosition(new Vector2(gollum.Hitbox.X, blockBottomPositionY));
                gollum.ForceYPosition(blockBottomPositionY);
                gollum.SetYVelocityZero();
                gollum.BoundTop(blockBottomPositionY);
                gollum.Halt();

                // The ration is placed PUP_SPAWN_OFFSET above the block's top edge.
                Vector2 powerUpPosition = new Vector2(block.Hitbox.X, block.Hitbox.Y - ItemUtility.ItemPosition.PUP_SPAWN_OFFSET);
                var item = ItemFactory.Instance.CreateRation(powerUpPosition.ToPoint());
                Game1.Instance.Level.GameObjectManager.Register(item);

                block.Activate();
            }
        }
    }
}
