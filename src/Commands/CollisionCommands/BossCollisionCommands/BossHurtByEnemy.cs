/*
 * When the boss and an enemy collide harmfully, this plays the "bowserfall" bark, calls Shot on
 * the enemy and then applies GetHurt to the boss, in that order.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands

{
    internal class BossHurtByEnemy : ICommand
    {
        private readonly IEnemy enemy;
        private readonly IBoss boss;

        public BossHurtByEnemy(IBoss boss, IEnemy enemy)
        {
            this.enemy = enemy;
            this.boss = boss;
        }

        public void Execute()
        {
            AudioManager.Instance.PlayBark("bowserfall");
            this.enemy.Shot();
            this.boss.GetHurt();
        }
    }
}
