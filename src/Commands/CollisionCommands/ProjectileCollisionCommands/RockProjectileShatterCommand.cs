/*
 * Shatters a rock projectile that hits a block, removing it and spawning shattered rock at its
 * hitbox location, unless it only grazes a block lying below its top.
 */
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.ProjectileCollisionCommands
{
    internal class RockProjectileShatterCommand : ICommand
    {
        private readonly IProjectile projectile;
        private readonly IBlock block;

        public RockProjectileShatterCommand(IProjectile projectile, IBlock block)
        {
            this.projectile = projectile;
            this.block = block;
        }

        public void Execute()
        {
            // A rock grazing the edge of the block it rolls on has not hit a wall.
            if (this.block.Hitbox.Y > this.projectile.Hitbox.Y)
            {
                Rectangle r = Rectangle.Intersect(this.block.Hitbox, this.projectile.Hitbox);
                // Example: a block top at 100 and a rock spanning 90 to 101 overlap by 1 row, so
                // the rock keeps rolling; 3 or more rows shatter it.
                if (r.Size.Y <= 2)
                {
                    return;
                }
            }

            this.projectile.Disappear();
            ProjectileFactory.Instance.CreateShatteredRockProjectile(this.projectile.Hitbox.Location);
        }
    }
}
