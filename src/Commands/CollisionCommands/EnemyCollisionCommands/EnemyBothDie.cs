/*
 * Handles two enemies colliding fatally. It plays the "kick" bark once, then calls Shot on each
 * enemy, so both are handled by a single command.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands
{
    internal class EnemyBothDie : ICommand
    {
        private readonly IEnemy enemy1;
        private readonly IEnemy enemy2;

        public EnemyBothDie(IEnemy enemy1, IEnemy enemy2)
        {
            this.enemy1 = enemy1;
            this.enemy2 = enemy2;
        }

        public void Execute()
        {
            AudioManager.Instance.PlayBark("kick");
            this.enemy1.Shot();
            this.enemy2.Shot();
        }
    }
}
