/*
 * Handles a projectile hitting the boss: it plays a bark sound, removes the projectile and hurts
 * the boss once for each execution.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.CollisionCommands.ProjectileCollisionCommands
{
    internal class ProjectileCollideBoss : ICommand
    {
        private readonly IProjectile projectile;
        private readonly IBoss boss;

        public ProjectileCollideBoss(IProjectile projectile, IBoss boss)
        {
            this.projectile = projectile;
            this.boss = boss;
        }

        public void Execute()
        {
            AudioManager.Instance.PlayBark("bowserfall");
            this.projectile.Disappear();
            this.boss.GetHurt();
        }
    }
}
