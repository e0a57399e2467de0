/*
 * Turns a boss-versus-enemy collision into a command object chosen from a rule table, then runs
 * it. The constructor fills a table that maps a boss-state type, an enemy-state type and a
 * direction to a command type. Collide reads the runtime types of the receiver's boss condition
 * state and the instigator's enemy condition state, then tests every rule against them. For each
 * match it builds the command by reflection from its first constructor, passing receiver and
 * instigator, and executes it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands;
using HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands;
using HuntForTheOneRing.GameObjects.Bosses.BossConditionState;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Collisions
{
    internal class BossEnemyCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// Collide sets this to the boss condition state's runtime type before each rule test.
        /// Between calls it still holds the type from the last collision.
        /// </summary>
        private Type Receiver;
        /// <summary>
        /// Collide sets this to the enemy condition state's runtime type before each rule test, in
        /// step with Receiver.
        /// </summary>
        private Type Instigator;

        /// <summary>
        /// The table is only enumerated, never looked up by key, so it acts as a rule list whose
        /// types match by assignability rather than equality. CollisionDirection does not override
        /// equality, so tuple equality compares each key's direction by reference. No two keys are
        /// therefore equal, and building the dictionary cannot throw on a repeated entry.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type> bossEnemyCollisionMappings;
        
        public BossEnemyCollisionHandler()
        {
            // Each entry reads (boss-state type, enemy-state type, direction) to command type.
            // Each command type needs a public constructor taking (receiver, instigator) whose
            // first parameter is an interface the receiver implements. An AllDirectionCollision
            // key matches any incoming direction, so a pair listed both per side and with All
            // meets two entries for one collision.
            bossEnemyCollisionMappings =
            new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>()
            {
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(AliveState), CollisionDirection.RightCollision()), typeof(BossCollideEnemyRight) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(AliveState), CollisionDirection.LeftCollision()), typeof(BossCollideEnemyLeft) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(AliveBoss), CollisionDirection.RightCollision()), typeof(EnemyCollideBossRight) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(AliveBoss), CollisionDirection.LeftCollision()), typeof(EnemyCollideBossLeft) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(AliveState), CollisionDirection.RightCollision()), typeof(BossCollideEnemyRight) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(AliveState), CollisionDirection.LeftCollision()), typeof(BossCollideEnemyLeft) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(GoblinKingAlive), CollisionDirection.RightCollision()), typeof(EnemyCollideBossRight) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(GoblinKingAlive), CollisionDirection.LeftCollision()), typeof(EnemyCollideBossLeft) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(AliveBoss), CollisionDirection.RightCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(AliveBoss), CollisionDirection.LeftCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(AliveBoss), CollisionDirection.TopCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(AliveBoss), CollisionDirection.BottomCollision()), typeof(EnemyHurtBoss) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(SpinningGoblin), CollisionDirection.RightCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(SpinningGoblin), CollisionDirection.LeftCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(SpinningGoblin), CollisionDirection.TopCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(SpinningGoblin), CollisionDirection.BottomCollision()), typeof(BossHurtByEnemy) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingAlive), CollisionDirection.RightCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingAlive), CollisionDirection.LeftCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingAlive), CollisionDirection.TopCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingAlive), CollisionDirection.BottomCollision()), typeof(EnemyHurtBoss) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(SpinningGoblin), CollisionDirection.RightCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(SpinningGoblin), CollisionDirection.LeftCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(SpinningGoblin), CollisionDirection.TopCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(SpinningGoblin), CollisionDirection.BottomCollision()), typeof(BossHurtByEnemy) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingAlive), typeof(SpinningGoblin), CollisionDirection.AllDirectionCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingAlive), CollisionDirection.AllDirectionCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(SpinningGoblin), CollisionDirection.AllDirectionCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(AliveBoss), CollisionDirection.AllDirectionCollision()), typeof(EnemyHurtBoss) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKingSpecial), typeof(SpinningGoblin), CollisionDirection.AllDirectionCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GoblinKingSpecial), CollisionDirection.AllDirectionCollision()), typeof(EnemyHurtBoss) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(SpinningGoblin), CollisionDirection.AllDirectionCollision()), typeof(BossHurtByEnemy) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(SpecialBoss), CollisionDirection.AllDirectionCollision()), typeof(EnemyHurtBoss) },

                { new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss),typeof(StompedGoblin), CollisionDirection.RightCollision()), typeof( BossCollideEnemyRight) },
                { new Tuple<Type,Type, CollisionDirection>(typeof(AliveBoss),typeof(StompedGoblin), CollisionDirection.LeftCollision()), typeof(BossCollideEnemyLeft) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(StompedGoblin), typeof(AliveBoss), CollisionDirection.RightCollision()), typeof(EnemyCollideBossRight) },
                { new Tuple<Type, Type, CollisionDirection>(typeof(StompedGoblin), typeof(AliveBoss), CollisionDirection.LeftCollision()), typeof(EnemyCollideBossLeft) },
            };
        }

        /// <summary>
        /// Precondition: receiver must be an IBoss and instigator an IEnemy, both with non-null
        /// condition states. Otherwise an as-cast or state yields null, and GetType throws
        /// NullReferenceException on the first loop pass.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {

            // The boss's condition state, not the boss object, selects the rule, so the same boss
            // reacts differently as its state changes.
            var bossState = (receiver as IBoss)?.BossConditionState;

            var enemyState = (instigator as IEnemy)?.EnemyConditionState;

            // Every entry is tested and every match runs, not only the first one found.
            foreach (var item in bossEnemyCollisionMappings)
            {
                Receiver = bossState.GetType();
                Instigator = enemyState.GetType();
                // IsAssignableFrom lets a key type match the state's own type or any type derived
                // from it or implementing it, so a rule on a base state covers its subtypes. The
                // direction test goes through SameDirection, where All on either side acts as a
                // wildcard.
                if (item.Key.Item1.IsAssignableFrom(Receiver) && item.Key.Item2.IsAssignableFrom(Instigator) && direction.SameDirection(item.Key.Item3))
                {
                    // Takes the first public constructor that reflection returns, which the rule's
                    // command type is expected to make the (receiver, instigator) one.
                    var collisionConstructorInfo = item.Value.GetConstructors()[0];
                    // Contains compares types exactly, so the constructor's first parameter must
                    // be an interface the receiver's runtime type reports. A class-typed parameter
                    // never matches, and the rule is then skipped without error.
                    var interfacesImplemented= receiver.GetType().GetInterfaces();
                    // get type of the first argument of the first constructor.
                    var lhsInterface = collisionConstructorInfo.GetParameters()[0].ParameterType;
                    // check if required interface is implemented by receiver.
                    if (interfacesImplemented.Contains(lhsInterface))
                    {
                        // Invoke passes exactly two arguments, so a constructor with another
                        // parameter count throws TargetParameterCountException.
                        var collisionCommand = (ICommand)collisionConstructorInfo.Invoke(new object[] { receiver, instigator });
                        // Runs inside the scan. bossState and enemyState were captured before the
                        // loop, so if a command swaps the boss's condition state, later rules in
                        // this call still test the old state objects.
                        collisionCommand.Execute();
                    }
                }
            }
        }
    }
}
