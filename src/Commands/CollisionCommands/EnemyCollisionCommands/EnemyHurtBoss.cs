/*
 * Plays the "bowserfall" bark, calls Shot on the enemy and applies GetHurt to the boss. It does
 * the same as BossHurtByEnemy, with the constructor arguments in enemy-first order.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands

{
    internal class EnemyHurtBoss : ICommand
    {
        private readonly IEnemy enemy;
        private readonly IBoss boss;

        public EnemyHurtBoss(IEnemy enemy, IBoss boss)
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
