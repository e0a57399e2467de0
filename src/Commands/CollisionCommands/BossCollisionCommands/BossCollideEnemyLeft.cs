/*
 * Separates an enemy from the boss by reversing the enemy's direction and moving the enemy to the
 * left of the boss.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands
{
    class BossCollideEnemyLeft : ICommand
    {
        IEnemy enemy;
        readonly IBoss boss;
        public BossCollideEnemyLeft(IBoss boss, IEnemy enemy)
        {

            this.enemy = enemy;
            this.boss = boss;
        }



        public void Execute()
        {
            // A boss left of 500 and an enemy width of 16 give 484, so the enemy's right edge
            // touches the boss. The enemy's Y is unchanged.
            int x = boss.Hitbox.Left - enemy.Hitbox.Width;
            enemy.ChangeDirection();
            enemy.ForcePosition(new Vector2(x, enemy.Hitbox.Y));
        }

    }
}
