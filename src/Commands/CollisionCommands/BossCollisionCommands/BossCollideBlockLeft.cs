/*
 * Pushes the boss out to the right of a block it has hit. A very shallow overlap with a block that
 * starts below the boss is ignored.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands
{
    class BossCollideBlockLeft : ICommand
    {
        IBoss boss;
        readonly IBlock block;

        public BossCollideBlockLeft(IBoss boss, IBlock block)
        {
            this.boss = boss;
            this.block = block;
        }

        public void Execute()
        {
            // If the block's top is below the boss's top and the overlap is 2 pixels tall or less,
            // the method returns and the boss is not moved sideways.
            if (block.Hitbox.Y > boss.Hitbox.Y)
            {
                Rectangle r = Rectangle.Intersect(block.Hitbox, boss.Hitbox);
                if (r.Size.Y <= 2)
                {
                    return;
                }
            }

            // The boss's left edge is set to the block's right edge. Its Y is kept.
            int x = block.Hitbox.Right;
            boss.ForcePosition(new Vector2(x, boss.Hitbox.Y));
        }
    }
}
