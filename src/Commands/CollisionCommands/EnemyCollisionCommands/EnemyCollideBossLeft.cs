/*
 * Reverses the enemy's direction and moves it so its left edge sits on the boss's right edge. It
 * is the enemy-first counterpart of BossCollideEnemyRight.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands
{
    class EnemyCollideBossLeft : ICommand
    {
        IEnemy enemy;
        readonly IBoss boss;
        public EnemyCollideBossLeft(IEnemy enemy, IBoss boss)
        {

            this.enemy = enemy;
            this.boss = boss;
        }



        public void Execute()
        {
            int x = boss.Hitbox.Right;
            enemy.ChangeDirection();
            enemy.ForcePosition( new Vector2 ( x,enemy.Hitbox.Y));
        }
       
    }
}
