/*
 * Handles a projectile hitting an enemy: it plays a sound, removes the projectile, shoots the
 * enemy and scores for player one by Gollum's kill streak.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.ProjectileCollisionCommands
{
    internal class ProjectileCollideEnemy : ICommand
    {
        private readonly IProjectile projectile;
        private readonly IEnemy enemy;

        public ProjectileCollideEnemy(IProjectile projectile, IEnemy enemy)
        {
            this.projectile = projectile;
            this.enemy = enemy;
        }

        public void Execute()
        {
            AudioManager.Instance.PlayBark("kick");
            this.projectile.Disappear();
            this.enemy.Shot();

            var p = Game1.Instance.Players[PlayerIndex.One];
            // The post-increment passes the streak from before this kill, then raises it; e.g. a
            // streak of 2 scores by 2 and becomes 3.
            new IncreasePlayerScoreByStreak(p.Gollum.KillStreak++, p).Execute();
        }
    }
}
