/*
 * Routes each collision to one of six handlers by testing the runtime interfaces of the two
 * objects in a fixed order, and the first test that matches wins. When the chosen handler expects
 * the kind of object that arrived as the instigator, the pair is swapped and the direction is
 * passed through CollisionDirection's ! operator, so the handler always gets its expected kind
 * first. Pairs that no specialised test matches fall through to the generic handler in their
 * original order.
 */
using System.ComponentModel.Design;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Collisions
{
    class CollisionResponder : ICollisionHandler
    {
        private readonly ICollisionHandler mainHandler;
        private readonly ICollisionHandler enemyEnemyCollisionHandler;
        private readonly ICollisionHandler gollumCollisionHandler;
        private readonly ICollisionHandler bossEnemyCollisionHandler;
        private readonly ICollisionHandler bossBlockCollisionHandler;
        private readonly ICollisionHandler enemyBlockCollisionHandler;


        /// <summary>
        /// All six handlers are built once here and reused for every Collide call.
        /// </summary>
        public CollisionResponder()
        {
            this.mainHandler = new GenericCollisionHandler();
            this.gollumCollisionHandler = new GollumCollisionHandler();
            this.bossEnemyCollisionHandler = new BossEnemyCollisionHandler();
            this.bossBlockCollisionHandler = new BossBlockCollisionHandler();
            this.enemyEnemyCollisionHandler = new EnemyEnemyCollisionHandler();
            this.enemyBlockCollisionHandler = new EnemyBlockCollisionHandler();
        }

        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            
            // This test runs first, so two enemies always go to the enemy-enemy handler even if
            // either one also implements IGollum or IBoss.
            if (receiver is IEnemy && instigator is IEnemy)
            {
                this.enemyEnemyCollisionHandler.Collide(receiver, instigator, direction);
                return;
            }
            
            // Gollum is checked before boss and block pairs, so any pair containing a Gollum
            // (other than two enemies) goes to the Gollum handler with the Gollum as first
            // argument.
            if (instigator is IGollum)
            {
                this.gollumCollisionHandler.Collide(instigator, receiver, 
                    !direction);
                return;
            }
            
            if (receiver is IGollum)
            {
                this.gollumCollisionHandler.Collide(receiver, instigator, direction);
                return;
            }
            
            if (instigator is IBoss && receiver is IEnemy)
            {
                this.bossEnemyCollisionHandler.Collide(instigator, receiver,
                    !direction);
                return;
            }

            if (receiver is IBoss && instigator is IEnemy)
            {
                this.bossEnemyCollisionHandler.Collide(receiver, instigator, direction);
                return;
            }

            if (instigator is IBoss && receiver is IBlock)
            {
                this.bossBlockCollisionHandler.Collide(instigator, receiver,
                    !direction);
                return;
            }

            if (receiver is IBoss && instigator is IBlock)
            {
                this.bossBlockCollisionHandler.Collide(receiver, instigator, direction);
                return;
            }

            if (receiver is IEnemy && instigator is IBlock)
            {
                this.enemyBlockCollisionHandler.Collide(receiver, instigator, direction);
                return;
            }

            if (receiver is IBlock && instigator is IEnemy)
            {
                this.enemyBlockCollisionHandler.Collide(instigator, receiver,
                    !direction);
                return;
            }

            // Only a block that receives an item or projectile is swapped here; other item or
            // projectile pairs reach the generic handler unchanged.
            if (receiver is IBlock && (instigator is IItem || instigator is IProjectile))
            {
                this.mainHandler.Collide(instigator, receiver,
                    !direction);
                return;
            }

            // Fallback case: the generic handler gets receiver, instigator and direction exactly
            // as passed in.
            this.mainHandler.Collide(receiver, instigator, direction);
        }
    }
}
