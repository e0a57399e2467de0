/*
 * Handles a projectile meeting a block by resting it on the block's top edge and making it bounce.
 */
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.CollisionCommands.ProjectileCollisionCommands
{
    internal class ProjectileCollideBlockBottom : ICommand
    {
        private readonly IProjectile projectile;
        private readonly IBlock block;

        public ProjectileCollideBlockBottom(IProjectile projectile, IBlock block)
        {
            this.projectile = projectile;
            this.block = block;
        }

        public void Execute()
        {
            // Example: a block top of 200 and a projectile 16 high give y = 184, so the
            // projectile's bottom touches the block.
            int y = this.block.Hitbox.Top - this.projectile.Hitbox.Height;
            this.projectile.ForceYPosition(y);
            this.projectile.Bounce();
        }
    }
}
