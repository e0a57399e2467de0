/*
 * Decides what happens when two enemies touch by scanning a table that maps receiver
 * condition-state type, instigator condition-state type and contact direction to a command type.
 * Collide reads each enemy's EnemyConditionState and tests its runtime type and the direction
 * against every table entry. For each entry that matches and whose command constructor accepts the
 * receiver, Collide builds that command by reflection with the receiver and the instigator and
 * executes it at once. Between calls, the only state kept besides the table is the two scratch
 * fields, which are overwritten on every scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Commands.CollisionCommands.EnemyCollisionCommands;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Collisions
{
    class EnemyEnemyCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// The value is an ICommand type whose first public constructor takes the receiver and then
        /// the instigator. The table is only enumerated, never looked up by key, so key types act
        /// as patterns tested with IsAssignableFrom, and directions are compared with SameDirection
        /// rather than by equality.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type> 
            enemyEnemyCollisionMappings;

        /// <summary>
        /// These hold the concrete types of the receiver's and instigator's condition states during
        /// one Collide call; they carry no meaning between calls.
        /// </summary>
        private Type Receiver;
        private Type Instigator;

        /// <summary>
        /// The collection initializer calls Add for each entry, so an entry whose tuple compares
        /// equal to an earlier one makes this constructor throw ArgumentException.
        /// </summary>
        public EnemyEnemyCollisionHandler()
        {
            // Against an alive orc, alive goblin or stomped goblin, entries with SpinningGoblin as
            // receiver state use EnemyKillEnemy2, and entries with it as instigator state use
            // EnemyKillEnemy1. SpinningGoblin against ObstacleState gives EnemyBothDie in all four
            // directions and both orders, while two ObstacleStates match only top and bottom. The
            // AliveState/AliveState entries cover right, left and top. In the alive orc/goblin
            // entries, top and bottom both map to EnemyCollideEnemyBottom.
            this.enemyEnemyCollisionMappings =
                new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>
                {

                    {new Tuple<Type, Type, CollisionDirection>(typeof(AliveState),
                    typeof(AliveState), CollisionDirection.RightCollision()),
                        typeof(EnemyCollideEnemyRight)},

                    {new Tuple<Type, Type, CollisionDirection>(typeof(AliveState),
                    typeof(AliveState), CollisionDirection.LeftCollision()),
                        typeof(EnemyCollideEnemyLeft)},

                    {new Tuple<Type, Type, CollisionDirection>(typeof(AliveState),
                    typeof(AliveState), CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    #region AliveOrcHittingAliveGoblin Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(AliveGoblin), CollisionDirection.BottomCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(AliveGoblin), CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    #endregion


                    #region AliveGoblinHittingAliveOrc Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(AliveOrc), CollisionDirection.BottomCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(AliveOrc), CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    #endregion


                    #region SpinningGoblinHittingAliveOrc Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveOrc), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveOrc), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveOrc), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveOrc), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyKillEnemy2)},

                    #endregion


                    #region AliveOrcHittingSpinningGoblin Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(SpinningGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(SpinningGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(SpinningGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveOrc), typeof(SpinningGoblin), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyKillEnemy1)},

                    #endregion


                    #region SpinningGoblinHittingAliveGoblin Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(AliveGoblin), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyKillEnemy2)},
                    #endregion


                    #region AliveGoblinHittingSpinningGoblin Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyKillEnemy1)},

                    #endregion

                    #region AliveStateHittingStompedState Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveState), typeof(StompedGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyCollideEnemyRight)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveState), typeof(StompedGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyCollideEnemyLeft)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveState), typeof(StompedGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(AliveState), typeof(StompedGoblin), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    #endregion


                    #region StompedStateHittingAliveState Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(AliveState), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyCollideEnemyRight)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(AliveState), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyCollideEnemyLeft)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(AliveState), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(AliveState), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    #endregion

                    #region SpinningGoblinHittingStompedState Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(StompedGoblin), 
                            CollisionDirection.BottomCollision()), typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(StompedGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(StompedGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy2)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(StompedGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy2)},

                    #endregion


                    #region StompedStateHittingSpinningGoblin Commands

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.TopCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyKillEnemy1)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(StompedGoblin), typeof(SpinningGoblin), 
                            CollisionDirection.RightCollision()),
                        typeof(EnemyKillEnemy1)},

                    #endregion

                    #region ObstacleState Commands

                    {new Tuple<Type, Type, CollisionDirection>(typeof(ObstacleState),
                    typeof(ObstacleState), CollisionDirection.TopCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                    {new Tuple<Type, Type, CollisionDirection>(typeof(ObstacleState),
                    typeof(ObstacleState), CollisionDirection.BottomCollision()),
                        typeof(EnemyCollideEnemyBottom)},

                        {new Tuple<Type, Type, CollisionDirection>(
                            typeof(ObstacleState), typeof(SpinningGoblin),
                            CollisionDirection.RightCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(ObstacleState), typeof(SpinningGoblin),
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(ObstacleState), typeof(SpinningGoblin),
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyBothDie)},

                        {new Tuple<Type, Type, CollisionDirection>(
                            typeof(ObstacleState), typeof(SpinningGoblin),
                            CollisionDirection.TopCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(ObstacleState),
                            CollisionDirection.RightCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(ObstacleState),
                            CollisionDirection.BottomCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(ObstacleState),
                            CollisionDirection.LeftCollision()),
                        typeof(EnemyBothDie)},

                    {new Tuple<Type, Type, CollisionDirection>(
                            typeof(SpinningGoblin), typeof(ObstacleState),
                            CollisionDirection.TopCollision()),
                        typeof(EnemyBothDie)},

                    #endregion
                };
        }



        /// <summary>
        /// CollisionResponder calls this only when both objects are IEnemy. The scan does not stop
        /// at the first hit: if state classes derive from one another, several entries can fire for
        /// one contact. Their order then follows Dictionary enumeration, which is not specified.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            // For an argument that is not IEnemy, the as-cast with ?. gives null, and the GetType
            // calls inside the loop then throw NullReferenceException.
            var receiverState = (receiver as IEnemy)?.EnemyConditionState;
            var instigatorState = (instigator as IEnemy)?.EnemyConditionState;

            // Example: receiver state StompedGoblin, instigator state SpinningGoblin, direction
            // left. The StompedGoblin/SpinningGoblin/left entry passes all three tests, so
            // EnemyKillEnemy1 is built with (receiver, instigator) and executed, provided the
            // receiver implements that constructor's first parameter type.
            foreach (var mapping in this.enemyEnemyCollisionMappings)
            {
                // These get the same values on every pass. They are the states' concrete types,
                // not the enemies' types, which are used only for the constructor check below.
                this.Receiver = receiverState.GetType();
                this.Instigator = instigatorState.GetType();

                // IsAssignableFrom lets a key type match itself and any type derived from it, so
                // an AliveState key applies to every state class deriving from AliveState. The
                // receiver key is tested against the receiver state and the instigator key against
                // the instigator state; entries are not symmetric, so swapping the arguments can
                // select a different command.
                if (!mapping.Key.Item1.IsAssignableFrom(this.Receiver) ||
                    !mapping.Key.Item2.IsAssignableFrom(this.Instigator) ||
                    !direction.SameDirection(mapping.Key.Item3))
                {
                    // A type or direction mismatch moves on to the next entry; when no entry
                    // matches, the call does nothing.
                    continue;
                }

                // The command type must have a public constructor, and the first one reflection
                // returns must have at least one parameter; that first parameter's type decides
                // which receivers the entry accepts.
                var constructor = mapping.Value.GetConstructors()[0];
                // These are the interfaces of the receiver enemy itself, not of its state;
                // GetInterfaces also returns inherited interfaces.
                var receiverInterfaces = receiver.GetType().GetInterfaces();
                var constructorRequiredInterface = constructor.GetParameters()[0].ParameterType;
                // The entry is skipped unless that first parameter type is an interface the
                // receiver implements, so a parameter typed as a class never passes this test.
                if (!receiverInterfaces.Contains(constructorRequiredInterface))
                {
                    continue;
                }

                // Arguments go in key order, receiver then instigator. The second parameter is not
                // checked beforehand, so Invoke throws if the instigator does not fit it.
                var command = (ICommand)constructor.Invoke(new object[] { receiver, instigator });
                // The command runs before the scan continues. Matching for later entries still
                // uses the state objects read before the loop, even if this command gives an enemy
                // a new state.
                command.Execute();
            }
        }
    }
}
