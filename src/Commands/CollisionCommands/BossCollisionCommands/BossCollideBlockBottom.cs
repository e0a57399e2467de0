/*
 * Resolves a boss landing on a block by snapping it so the boss's bottom edge rests on the block's
 * top edge.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands
{
    class BossCollideBlockBottom : ICommand
    {
        IBoss boss;
        readonly IBlock block;
        public BossCollideBlockBottom(IBoss boss, IBlock block)
        {
            this.boss = boss;
            this.block = block;

        }
        public void Execute()
        {          
            // The value is a vertical coordinate: a block top of 200 and a boss height of 48 give
            // 152, which puts the boss's bottom exactly at 200.
            int x = block.Hitbox.Top - boss.Hitbox.Height;
            boss.BoundBottom(x);
            boss.ForcePosition(new Vector2(boss.Hitbox.X, x));
        }
    }
}
