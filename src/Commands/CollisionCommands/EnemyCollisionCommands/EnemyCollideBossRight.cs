/*
 * Reverses the enemy's direction and places it just left of the boss. It is the enemy-first
 * counterpart of BossCollideEnemyLeft.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands
{
    class EnemyCollideBossRight : ICommand
    {
        IEnemy enemy;
        readonly IBoss boss;
        public EnemyCollideBossRight(IEnemy enemy, IBoss boss)
        {

            this.enemy = enemy;
            this.boss = boss;
        }



        public void Execute()
        {
            // For example, a boss left of 500 and an enemy width of 16 give 484.
            int x = boss.Hitbox.Left - enemy.Hitbox.Width;
            enemy.ChangeDirection();
            enemy.ForcePosition(new Vector2(x, enemy.Hitbox.Y));
        }

    }
}
