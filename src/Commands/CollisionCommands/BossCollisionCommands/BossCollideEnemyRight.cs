/*
 * Separates an enemy from the boss by reversing the enemy's direction and placing the enemy's left
 * edge on the boss's right edge. The enemy keeps its vertical position.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands
{
    class BossCollideEnemyRight : ICommand
    {
        IEnemy enemy;
        readonly IBoss boss;
        public BossCollideEnemyRight(IBoss boss, IEnemy enemy)
        {

            this.enemy = enemy;
            this.boss = boss;
        }



        public void Execute()
        {
            int x = boss.Hitbox.Right;
            enemy.ChangeDirection();
            enemy.ForcePosition(new Vector2(x, enemy.Hitbox.Y));
        }

    }
}
