/*
 * Picks and runs the commands for a collision between a boss and a block. The constructor builds a
 * table keyed by boss condition-state type, block type and collision direction, each naming a
 * command class. Collide reads the boss's current condition state and the block's runtime type,
 * then scans the whole table and hands every matching command type to RunCommand. RunCommand
 * builds that command by reflection, choosing the argument order from the command constructor's
 * first parameter, and executes it at once. Between them the entries cover Bottom, Left and Right
 * for every block type except FloorBlock, which only has Bottom; no Top entry exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Commands.CollisionCommands.BossCollisionCommands;
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.GameObjects.Bosses.BossConditionState;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Collisions
{
    /// <summary>
    /// Handles collisions where the receiver is a boss and the instigator is a block; it never
    /// checks whether the instigator really is a block before matching.
    /// </summary>
    class BossBlockCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// Set at the start of every Collide call to the type of the boss's condition state, not
        /// the boss's own type, and read only within that same call.
        /// </summary>
        private Type Receiver;
        /// <summary>
        /// Set in every Collide call to the runtime type of the instigating object and read only
        /// within that call.
        /// </summary>
        private Type Instigator;

        /// <summary>
        /// Each key is (condition-state type, block type, direction) and each value is a command
        /// Type that RunCommand constructs. The dictionary is only ever enumerated, never looked up
        /// by key, so matching relies on IsAssignableFrom and SameDirection rather than on tuple
        /// equality or hashing.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type> bossBlockCommandMappings;

        /// <summary>
        /// The table is filled once per handler instance and never changed afterwards.
        /// </summary>
        public BossBlockCollisionHandler()
        {
            // There are 88 entries: four condition states (alive, dead, special, hurt) times three
            // directions for seven block types, plus a Bottom entry per state for FloorBlock. The
            // same command serves every state and block for a given direction, so only the
            // direction decides which command runs. A collision outside these entries, such as any
            // Top collision or a Left hit on a FloorBlock, matches nothing and is ignored.
            bossBlockCommandMappings = new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>
            {
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(AliveBoss), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(DeadBoss), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(HurtBoss), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(BossCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(BossCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SpecialBoss), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(BossCollideBlockRight)},
            };
        }

        /// <summary>
        /// The boss is identified through its condition state, so the same boss object can map to
        /// different rows as its state changes. Every entry that matches runs, in the dictionary's
        /// enumeration order, so overlapping entries would execute more than one command.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            // If the receiver does not implement IBoss this yields null, and reading
            // BossConditionState on the next line throws, so callers must route only boss
            // receivers here.
            var receiverObject = receiver as IBoss;

            // The state object, not the boss, supplies the first key component; for example, a
            // boss whose state is HurtBoss matches only the HurtBoss rows.
            IBossConditionState state = receiverObject.BossConditionState;
            // GetType returns the exact runtime class; IsAssignableFrom below still lets a
            // subclass of a listed state type match its base type's rows.
            Receiver = state.GetType();
            // The instigator's concrete type is compared against the block type in each key, so a
            // subclass of, say, BrickBlock also matches the BrickBlock rows.
            Instigator = instigator.GetType();

            // A linear scan over all entries runs on every collision; the loop does not stop at
            // the first match.
            foreach (var mapping in bossBlockCommandMappings)
            {
                // All three tests must pass. Trace: a HurtBoss-state boss hitting a QuestionBlock
                // with a Left direction fails on every row whose state, block or direction
                // differs. It passes only on (HurtBoss, QuestionBlock, Left), which selects
                // BossCollideBlockLeft.
                if (mapping.Key.Item1.IsAssignableFrom(Receiver) && mapping.Key.Item2.IsAssignableFrom(Instigator) &&
                    direction.SameDirection(mapping.Key.Item3))
                {
                    // The original receiver and instigator objects are passed on, not their types,
                    // so the command acts on the boss itself rather than on its state object.
                    RunCommand(mapping.Value, receiver, instigator);
                }
            }
        }

        /// <summary>
        /// Builds the command by reflection and runs it immediately, without keeping it. Its
        /// constructor must take exactly two arguments, the collidable whose interface matches the
        /// first parameter followed by the other one; a different arity makes Invoke throw.
        /// </summary>
        private static void RunCommand(Type command, ICollidable receiver, ICollidable instigator)
        {
            // Only the first public constructor is considered, so each mapped command class should
            // declare exactly one public constructor for the choice to be predictable.
            ConstructorInfo constructor = command.GetConstructors()[0];

            // This lists every interface implemented by the receiver's concrete class, including
            // inherited ones, and is used to decide argument order.
            Type[] receiverInterfaces = receiver.GetType().GetInterfaces();
            // This is the same list for the instigator. It is needed when the command's first
            // parameter names an interface that the block implements and the boss does not.
            Type[] instigatorInterfaces = instigator.GetType().GetInterfaces();

            // The first parameter type decides which object goes first. Contains below checks for
            // an exact Type match among interfaces, so if this parameter is a class rather than an
            // interface, neither branch fires.
            Type firstConstructorParameter = constructor.GetParameters()[0].ParameterType;

            // The receiver is checked first, so if both objects implement the first parameter's
            // interface the receiver goes first. If neither implements it, no command is created
            // and the collision has no effect; for example, a constructor whose first parameter is
            // a concrete block class falls through both branches.
            if (receiverInterfaces.Contains(firstConstructorParameter))
            {
                ((ICommand) constructor.Invoke(new object[] {receiver, instigator})).Execute();
            }
            else if (instigatorInterfaces.Contains(firstConstructorParameter))
            {
                ((ICommand) constructor.Invoke(new object[] {instigator, receiver})).Execute();
            }
        }
    }
}
