/*
 * Turns a collision between an enemy and a block into a command object and runs it straight away.
 * Collide reads the enemy's current condition state and the block's runtime type. It then walks
 * the rule table and, for each entry whose state type, block type and direction all fit, passes
 * that entry's command type to RunCommand. RunCommand builds the command by reflection, putting
 * first whichever collider implements the type of the constructor's first parameter, then calls
 * Execute on it. A combination with no entry in the table, such as a collision from a direction
 * other than bottom, left or right, produces no command.
 */
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace HuntForTheOneRing.Collisions
{
    /// <summary>
    /// Handles one enemy-versus-block pair per Collide call and returns nothing; all effects come
    /// from the commands it runs. The Receiver and Instigator fields stay on the instance between
    /// calls, so one handler instance carries the last pair's types until the next call overwrites
    /// them.
    /// </summary>
    class EnemyBlockCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// Runtime type of the receiving enemy's condition state, not of the enemy itself, taken
        /// from the most recent Collide call. Table entries are tested against this type, so the
        /// same enemy can match different rules as its state changes.
        /// </summary>
        private Type Receiver;
        /// <summary>
        /// Runtime type of the block passed as instigator in the most recent Collide call. It is
        /// set before the matching loop and read only inside that same call.
        /// </summary>
        private Type Instigator;
        
        /// <summary>
        /// Rule table from (state or enemy type, block type, direction) to a command type; every
        /// Bottom, Left or Right key maps to the command of the same side. Collide never looks keys
        /// up by equality: it enumerates all entries and tests them with IsAssignableFrom and
        /// SameDirection, so the dictionary works as a list and an entry also matches subclasses.
        /// FloorBlock has bottom entries only, ObstacleState appears only with FloorBlock from the
        /// bottom, and FishQuestionBlock has no StompedState entries. Two keys that compare equal
        /// would make the initializer's Add throw ArgumentException when the handler is
        /// constructed.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type>
            enemyBlockCommandMappings =
            new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>
            {
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(BrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(BrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(BrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(BrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(BrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(BrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FloorBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(FloorBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(ObstacleState), typeof(FloorBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SmartGoblin), typeof(FloorBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },


                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(QuestionBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(QuestionBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(QuestionBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(QuestionBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(QuestionBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(QuestionBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UsedBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UsedBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UsedBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UsedBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UsedBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UsedBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(UnbreakableBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(UnbreakableBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },


                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },


                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(FishBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(FishBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(FishBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(RingBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(RingBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(RingBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(RingBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(RingBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StompedState), typeof(RingBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(BrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(BrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(BrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },


                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FloorBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },


                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(QuestionBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(QuestionBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(QuestionBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UsedBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UsedBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UsedBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(UnbreakableBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(RingBrickBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(RingBrickBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(RingBrickBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(SpinningGoblin), typeof(FishQuestionBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },

                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()),
                    typeof(EnemyCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()),
                    typeof(EnemyCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(AliveState), typeof(FishQuestionBlock), CollisionDirection.RightCollision()),
                    typeof(EnemyCollideBlockRight)
                },
            };

        /// <summary>
        /// Runs every command whose rule fits, not just the first one found, and does nothing when
        /// no rule fits. Worked case: an enemy in AliveState hits a BrickBlock with a left
        /// collision. Receiver becomes AliveState and Instigator becomes BrickBlock. The entry
        /// (AliveState, BrickBlock, Left) fits, so EnemyCollideBlockLeft is built and executed. A
        /// StompedState enemy touching a FloorBlock from the left matches nothing, because
        /// FloorBlock only has bottom entries.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            // When the receiver is not an IEnemy, the as cast gives null and ?. passes that null
            // on. The GetType call on the next line then throws NullReferenceException. The
            // receiver must therefore be an enemy whose condition state is set.
            IEnemyConditionState conditionState = (receiver as IEnemy)?.EnemyConditionState;
            // The state's concrete type is what the first item of each key is tested against. An
            // entry naming a base state type therefore also matches any state derived from it.
            Receiver = conditionState.GetType();
            // The block's concrete type is recorded, and IsAssignableFrom lets an entry naming a
            // block base type match it too. A null instigator would throw here.
            Instigator = instigator.GetType();

            // The loop has no break, so if one collision fits several entries, each of their
            // commands runs in turn.
            foreach (var mapping in enemyBlockCommandMappings)
            {
                // All three parts must hold: the entry's first type is the state type or one of
                // its bases, the second is the block type or one of its bases, and the collision
                // direction agrees with the entry's through SameDirection rather than through the
                // tuple's own equality. Example: StompedState, UsedBlock, bottom fits exactly one
                // entry and yields EnemyCollideBlockBottom.
                if (mapping.Key.Item1.IsAssignableFrom(Receiver) && mapping.Key.Item2.IsAssignableFrom(Instigator) && direction.SameDirection(mapping.Key.Item3))
                {
                    // The command executes inside the loop and may change the enemy's state.
                    // Receiver was captured before the loop, though, so the remaining entries are
                    // still tested against the state the enemy had when Collide was called.
                    RunCommand(mapping.Value, receiver, instigator);
                }
            }
        }

        /// <summary>
        /// Builds one instance of the given command type from the two colliders and executes it
        /// immediately. The command object is not kept after Execute returns.
        /// </summary>
        private static void RunCommand(Type command, ICollidable receiver, ICollidable instigator)
        {
            // GetConstructors returns only public instance constructors. The command type needs at
            // least one, or indexing [0] throws IndexOutOfRangeException. With more than one
            // public constructor, the array order does not fix which one is picked, so each
            // command type in the table is expected to declare a single constructor.
            ConstructorInfo ctor = command.GetConstructors()[0];
            // GetInterfaces on the runtime type includes interfaces inherited from base classes
            // and other interfaces. The later Contains test therefore finds an interface however
            // it reaches the collider.
            Type[] receiverTypes = receiver.GetType().GetInterfaces();
            // The same interface list, built for the block, lets a command whose constructor
            // expects the block first still be built correctly.
            Type[] instigatorTypes = instigator.GetType().GetInterfaces();

            // The first constructor parameter decides the argument order. It must be an interface
            // type, because Contains compares it only against interface lists; a class-typed
            // parameter matches neither collider and no command runs. The constructor must take
            // exactly two parameters, since Invoke always receives two arguments. With no
            // parameters at all, the [0] index throws.
            var interfaceType = ctor.GetParameters()[0].ParameterType;
            // The receiver is tested first, so when both colliders implement the parameter's
            // interface, the enemy is passed first. When neither implements it, nothing happens
            // and no error is raised. Example: if EnemyCollideBlockLeft's first parameter is an
            // interface the enemy implements, this becomes new EnemyCollideBlockLeft(enemy,
            // block).Execute(). The constructed object must implement ICommand, or the cast throws
            // InvalidCastException.
            if (receiverTypes.Contains(interfaceType))
            {
                ((ICommand)ctor.Invoke(new object[] { receiver, instigator })).Execute();
            }
            else if (instigatorTypes.Contains(interfaceType))
            {
                ((ICommand)ctor.Invoke(new object[] { instigator, receiver })).Execute();
            }

        }
    }
}
