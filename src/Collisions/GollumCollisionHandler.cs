/*
 * Chooses and runs the commands for collisions that involve a Gollum. It does this by matching a
 * triple of (first type, second type, CollisionDirection) against three tables of command types
 * built once in the constructor. Collide follows one of two paths. When the instigator is an enemy
 * or boss, it matches the receiver and that object's condition state with assignability tests,
 * then returns. Otherwise it tries the Gollum's own condition state with exact type tests, and
 * uses the generic table only if nothing fired there. Every matching entry on the chosen path
 * runs, not just the first. RunCommand builds each command by reflection and executes it at once.
 */
using System;
using HuntForTheOneRing.Interfaces;
using System.Collections.Generic;
using System.Linq;

// imports for Gollum
using HuntForTheOneRing.GameObjects.Gollum;
using HuntForTheOneRing.GameObjects.Gollum.Decorators;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates;

// imports for Items
using HuntForTheOneRing.GameObjects.Items;

// imports for Bosses
using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.GameObjects.Bosses.BossConditionState;

// imports for Enemies
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;

// imports for Commands
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Commands.CollisionCommands.GollumCollisionCommands.BossCollision;

// imports for Blocks
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.NightmareMode.Spawners;

using HuntForTheOneRing.Tripwires;

namespace HuntForTheOneRing.Collisions
{
    /// <summary>
    /// Collision handling here is data, not branching. Each table maps a key triple to a command
    /// type, and Collide scans a table entry by entry. Adding behaviour for a new pairing therefore
    /// means adding a table entry rather than new code. An instance keeps its three tables for its
    /// whole lifetime and nothing in the class changes them after construction. The two Type fields
    /// are the only state that changes from one call to the next.
    /// </summary>
    class GollumCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// Runtime type of the receiver from the most recent enemy or boss collision. Collide
        /// writes it only on the enemy/boss path, just before the scan that reads it, and it keeps
        /// its value after the call. The other path compares receiver.GetType() directly and never
        /// reads this field, so its value between calls means nothing there.
        /// </summary>
        private Type Receiver;
        /// <summary>
        /// Runtime type of the enemy's or boss's condition state, not of the instigator object
        /// itself. It is set on the same path as Receiver. The scan tests the second key slot
        /// against this state type. So a key naming the enemy's own class is compared against the
        /// state's type, not against the enemy object.
        /// </summary>
        private Type Instigator;

        /// <summary>
        /// Fallback table for collisions where no state is consulted. Both key types are compared
        /// with exact equality to the runtime types of the receiver and instigator, so a subclass
        /// of a listed type does not match its base's keys. Collide uses this table only when the
        /// instigator is neither an enemy nor a boss and no receiver-state entry fired. Tripwire
        /// pairs are listed in both orders, so they match whichever object is passed as receiver.
        /// Whether AllDirectionCollision accepts a given direction is decided by SameDirection.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type>
            genericCommandMappings;

        /// <summary>
        /// The first slot is matched exactly against the runtime type of the Gollum receiver's
        /// ConditionState. The second slot is matched exactly against the instigator's type, and
        /// the third by direction. If any entry here fires, the generic table is skipped for that
        /// call. The generic table has no Gollum entry for QuestionBlock or BrickBlock with
        /// TopCollision, so only the states listed here give those collisions a command. For
        /// example, SmallGollumState with QuestionBlock on TopCollision runs
        /// SpawnHelmetQuestionBlock, while RockSlingGollumState and HelmetGollumState run
        /// SpawnRockSlingQuestionBlock.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type>
            receiverStateDrivenCommandMappings;

        /// <summary>
        /// Table used whenever the instigator is an enemy or boss. The first slot is tested with
        /// IsAssignableFrom against the receiver's runtime type. The second slot is tested the same
        /// way against the runtime type of the enemy's or boss's condition state. Because of this,
        /// keys also match derived classes and implementing types. If a runtime type is assignable
        /// to more than one key type in the same slot, several entries can match one collision, and
        /// each of them runs.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type>
            instigatorStateDrivenCommandMappings;

        /// <summary>
        /// Builds all three tables during construction, so every handler instance has its own
        /// copies. Each collection initializer calls Dictionary.Add for every entry. If two keys
        /// compare equal under Tuple's element-wise equality, the constructor throws
        /// ArgumentException. That equality depends in part on how CollisionDirection instances
        /// compare. The keys' hashing is never used for lookups, because Collide walks the entries
        /// in a loop instead of indexing.
        /// </summary>
        public GollumCollisionHandler()
        {
            // Gollum-related mappings
            receiverStateDrivenCommandMappings = new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>()
            {
                // Gollum overlaps with question block changes it to used block
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallGollumState), typeof(QuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(SpawnHelmetQuestionBlock)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(RockSlingGollumState), typeof(QuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(SpawnRockSlingQuestionBlock)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(HelmetGollumState), typeof(QuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(SpawnRockSlingQuestionBlock)
                },
                // Gollum overlaps with brick block changes it to broken
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(RockSlingGollumState), typeof(BrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(BreakBrickBlock)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(HelmetGollumState), typeof(BrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(BreakBrickBlock)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallGollumState), typeof(BrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(BumpBrickBlock)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(QuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(BrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(BrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(BrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(BrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(FloorBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(FloorBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(FloorBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SmallTransitionState), typeof(FloorBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                }
            };

            // Each key here pairs Gollum or StarGollumDecorator with an enemy or boss state type.
            // Trace: a receiver of type Gollum hit by an enemy in AliveState with LeftCollision
            // matches the Gollum/AliveState/Left key and runs GollumCollideEnemyLeft. The same
            // pair with TopCollision runs GollumDowngradeCommand instead. For StarGollumDecorator
            // against AliveState, all four directions map to StarGollumHitEnemyCommand. No
            // StarGollumDecorator key covers top or bottom collisions with AliveBoss or
            // SpecialBoss.
            instigatorStateDrivenCommandMappings = new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>()
            {
                // Gollum overlaps with enemy left moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveState), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideEnemyLeft)
                },
                // Gollum overlaps with enemy top moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveState), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                // Gollum overlaps with enemy right moving downgrades

                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveState), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideEnemyRight)
                },
                // Gollum overlaps with enemy bottom moving downgrades

                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveState), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Gollum overlaps with enemy left moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(ObstacleState), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideEnemyLeft)
                },
                // Gollum overlaps with enemy top moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(ObstacleState), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                // Gollum overlaps with enemy right moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(ObstacleState), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideEnemyRight)
                },
                // Gollum overlaps with enemy bottom moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(ObstacleState), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Gollum overlaps with enemy left moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(ObstacleState), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideEnemyLeft)
                },
                // Gollum overlaps with enemy top moving downgrades
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(ObstacleState), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                // Gollum overlaps with enemy right moving downgrades

                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(ObstacleState), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideEnemyRight)
                },
                // Gollum overlaps with enemy bottom moving downgrades

                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(ObstacleState), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Star gollums hitting enemies
                // Star Gollum overlaps with enemy bottom starts death
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveState), CollisionDirection.BottomCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveState), CollisionDirection.TopCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveState), CollisionDirection.LeftCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveState), CollisionDirection.RightCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                // Gollum boss collisions
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveBoss), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBossLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveBoss), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveBoss), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBossRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(AliveBoss), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpecialBoss), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBossLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpecialBoss), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpecialBoss), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBossRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpecialBoss), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Star Gollum overlaps with boss should collide
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveBoss), CollisionDirection.LeftCollision()
                        ),
                    typeof(StarGollumCollideBossLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(AliveBoss), CollisionDirection.RightCollision()
                        ),
                    typeof(StarGollumCollideBossRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpecialBoss), CollisionDirection.LeftCollision()
                        ),
                    typeof(StarGollumCollideBossLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpecialBoss), CollisionDirection.RightCollision()
                        ),
                    typeof(StarGollumCollideBossRight)
                },
                // Gollum overlaps with spinning enemy collisions
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpinningGoblin), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpinningGoblin), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpinningGoblin), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(SpinningGoblin), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Star Gollum overlaps with spinning enemy should collide
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpinningGoblin), CollisionDirection.BottomCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpinningGoblin), CollisionDirection.TopCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpinningGoblin), CollisionDirection.LeftCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(SpinningGoblin), CollisionDirection.RightCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                // Gollum overlaps with stomped enemy collisions
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(StompedGoblin), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideSpinningLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(StompedGoblin), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumDowngradeCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(StompedGoblin), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideSpinningRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(StompedGoblin), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideEnemyBottom)
                },
                // Star Gollum overlaps with stomped enemy should collide
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(StompedGoblin), CollisionDirection.LeftCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(StompedGoblin), CollisionDirection.TopCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(StompedGoblin), CollisionDirection.RightCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(StompedGoblin), CollisionDirection.BottomCollision()
                        ),
                    typeof(StarGollumHitEnemyCommand)
                }
            };

            // Block, item and tripwire mappings
            // `genericCommandMappings` contains collisions where no specific state is in question
            genericCommandMappings = new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>()
            {
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(QuestionBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(QuestionBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(QuestionBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(QuestionBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(QuestionBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(QuestionBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FloorBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FloorBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FloorBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FloorBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FloorBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FloorBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FloorBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FloorBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UnbreakableBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UnbreakableBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UnbreakableBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UnbreakableBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with fish question block
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishQuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideFishBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishQuestionBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishQuestionBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideFishBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishQuestionBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with ghoul mound block
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(GhoulMoundBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(EnemySpawningGhoulMound), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BossSpawnerGhoulMound), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BossSpawnerGhoulMound), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BossSpawnerGhoulMound), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(BossSpawnerGhoulMound), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Star Gollum ghoul mound block
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(GhoulMoundBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(EnemySpawningGhoulMound), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BossSpawnerGhoulMound), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BossSpawnerGhoulMound), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BossSpawnerGhoulMound), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(BossSpawnerGhoulMound), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with fish brick block, collide with other directions
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishBrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideFishBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishBrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishBrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(FishBrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishBrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishBrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideFishBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishBrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(FishBrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with ring brick block, collide with other directions
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RingBrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RingBrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideRingBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RingBrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RingBrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RingBrickBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RingBrickBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideRingBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RingBrickBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RingBrickBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with invisible hidden block from below
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(HiddenBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideHiddenBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(HiddenBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideHiddenBlockTop)
                },
                // Gollum overlaps with invisible hidden ration block from below
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RationHiddenBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollidePowerUpHiddenBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RationHiddenBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollidePowerUpHiddenBlockTop)
                },
                // Gollum overlaps with used blocks
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UsedBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UsedBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UsedBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(UsedBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UsedBlock), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumCollideBlockBottom)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UsedBlock), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumCollideBlockTop)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UsedBlock), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumCollideBlockLeft)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(UsedBlock), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumCollideBlockRight)
                },
                // Gollum overlaps with items
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Helmet), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Helmet), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Helmet), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Helmet), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Helmet), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Helmet), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Helmet), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Helmet), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RockSling), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RockSling), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RockSling), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(RockSling), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RockSling), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RockSling), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RockSling), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(RockSling), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainUpgradeItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Rations), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Rations), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Rations), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Rations), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Rations), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Rations), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Rations), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Rations), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Ring), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Ring), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Ring), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Ring), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Ring), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Ring), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Ring), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Ring), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainRingCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Fish), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Fish), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Fish), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(Fish), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Fish), CollisionDirection.TopCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Fish), CollisionDirection.BottomCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Fish), CollisionDirection.LeftCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(Fish), CollisionDirection.RightCollision()
                        ),
                    typeof(GollumGainItemCommand)
                },
                // Gollum enters tripwire zone
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(PersistentConditionalSelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(PersistentSelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(Gollum), typeof(PersistentTripwire), CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(Gollum), typeof(SelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(PersistentConditionalSelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(PersistentSelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(StarGollumDecorator), typeof(PersistentTripwire),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(typeof(StarGollumDecorator), typeof(SelectiveTripwire),
                        CollisionDirection.AllDirectionCollision()),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentConditionalSelectiveTripwire), typeof(Gollum),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentSelectiveTripwire), typeof(Gollum),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentTripwire), typeof(Gollum), CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SelectiveTripwire), typeof(Gollum), CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentConditionalSelectiveTripwire), typeof(StarGollumDecorator),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentSelectiveTripwire), typeof(StarGollumDecorator),
                        CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(PersistentTripwire), typeof(StarGollumDecorator), CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
                {
                    new Tuple<Type, Type, CollisionDirection>(
                        typeof(SelectiveTripwire), typeof(StarGollumDecorator), CollisionDirection.AllDirectionCollision()
                        ),
                    typeof(TripTripwire)
                },
            };
        }

        /// <summary>
        /// Entry point for a single collision, and it follows exactly one of two paths chosen by
        /// the instigator's kind. Enemies and bosses use the instigator-state table, after which
        /// the method returns. Everything else uses the receiver-state table and, only if that ran
        /// no command, the generic table. Each path scans its whole table and calls RunCommand once
        /// per matching entry, so a call can run zero, one or several commands. When nothing
        /// matches, the collision simply has no effect.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            // Condition state of the receiver when it is an IGollum, otherwise null. It is
            // computed before the branch but read only on the non-enemy path. When it is null,
            // Equals fails for every receiver-state key. A receiver that is not an IGollum
            // therefore goes straight to the generic table.
            var state = (receiver as IGollum)?.ConditionState;

            // Enemy and boss instigators are looked up by the type of their condition state, such
            // as AliveState or ObstacleState, rather than by their own class. Only the instigator
            // is tested here. If an enemy is passed as the receiver with a Gollum as the
            // instigator, this branch is not taken and the other two tables are used.
            if (instigator is IEnemy || instigator is IBoss)
            {
                // Casting the enemy state to object lets the ?? operator combine it with the boss
                // state, whose type is different. The enemy state is used when present. The boss
                // state is used when the instigator is not an IEnemy or its EnemyConditionState is
                // null. If both are null, conditionState is null and the GetType call below throws
                // NullReferenceException. Any enemy or boss reaching this line must therefore
                // expose a non-null state.
                var conditionState = (object)(instigator as IEnemy)?.EnemyConditionState ?? (instigator as IBoss)?.BossConditionState;
                // Stored as the runtime type, so the IsAssignableFrom test in the scan accepts any
                // receiver whose class is a key type or derives from one.
                Receiver = receiver.GetType();
                // Example: an enemy whose EnemyConditionState is an AliveState instance gives
                // Instigator = typeof(AliveState). That matches keys naming AliveState and keys
                // naming any base class or interface of it.
                Instigator = conditionState.GetType();

                // Every entry is checked; the loop does not stop at the first match. Overlapping
                // keys therefore each contribute their own command, in the order the dictionary
                // enumerates them.
                foreach (var collisionPair in instigatorStateDrivenCommandMappings)
                {
                    // An entry applies only when all three tests pass: its first type is
                    // assignable from the receiver type, its second type is assignable from the
                    // state type, and SameDirection accepts its direction. Trace: a receiver of
                    // type Gollum against a boss whose state is SpecialBoss, with RightCollision.
                    // The Gollum/SpecialBoss/Right key passes all three tests, so
                    // GollumCollideBossRight runs.
                    if (!collisionPair.Key.Item1.IsAssignableFrom(Receiver)
                        || !collisionPair.Key.Item2.IsAssignableFrom(Instigator)
                        || !direction.SameDirection(collisionPair.Key.Item3))
                    {
                        // Any failed test skips the entry. There is no default command, so a
                        // pairing with no matching key does nothing on this path.
                        continue;
                    }

                    // RunCommand receives the original receiver and instigator objects, not the
                    // state. The commands therefore act on the Gollum and the enemy or boss, even
                    // though the lookup used the state's type.
                    RunCommand(collisionPair.Value, receiver, instigator);
                }

                // Returning here keeps enemy and boss instigators away from the receiver-state and
                // generic tables. An entry placed in those tables for an enemy or boss instigator
                // is never reached.
                return;
            }

            // Stays true until some receiver-state command runs. It is the only link between the
            // two scans below and decides whether the generic table is consulted.
            var passedState = true;

            // Check the receiver type and its state first
            foreach (var collisionPair in receiverStateDrivenCommandMappings)
            {
                // Get the type of command matched
                if (!collisionPair.Key.Item1.Equals(state?.GetType()) ||
                    !collisionPair.Key.Item2.Equals(instigator.GetType()) ||
                    !direction.SameDirection(collisionPair.Key.Item3))
                {
                    // Unlike the enemy path, both type tests here use Equals, so only exact
                    // runtime types match. A class derived from QuestionBlock does not match keys
                    // naming QuestionBlock, and a state derived from SmallGollumState does not
                    // match keys naming SmallGollumState.
                    continue;
                }

                // Cleared just before the command runs, once for each matching entry. A single
                // match is enough to skip the generic table for this call.
                passedState = false;
                // Trace: a Gollum whose ConditionState is a SmallTransitionState hits a FloorBlock
                // with LeftCollision. It matches the SmallTransitionState/FloorBlock/Left key and
                // GollumCollideBlockLeft runs. Because passedState is now false, the generic
                // Gollum/FloorBlock/Left entry does not also run.
                RunCommand(collisionPair.Value, receiver, instigator);
            }

            // Trace: a receiver of exact type Gollum in HelmetGollumState hits a BrickBlock with
            // LeftCollision. The receiver-state table has HelmetGollumState/BrickBlock only for
            // TopCollision, so nothing fired and passedState is still true. The generic scan then
            // finds Gollum/BrickBlock/Left and runs GollumCollideBlockLeft.
            if (passedState)
            {
                // If no commands were executed then just collide the two objects since they don't care about state
                foreach (var collisionPair in genericCommandMappings)
                {
                    // Get the type of command matched
                    if (!collisionPair.Key.Item1.Equals(receiver.GetType()) ||
                        !collisionPair.Key.Item2.Equals(instigator.GetType()) ||
                        !direction.SameDirection(collisionPair.Key.Item3))
                    {
                        // Matching here is by exact runtime type, as in the receiver-state scan.
                        // The first slot is compared with the receiver's own type, not its state.
                        continue;
                    }

                    // Every matching generic entry runs. For a tripwire collision where the
                    // tripwire is the receiver and the Gollum the instigator, the keys listing the
                    // tripwire type first are the ones that match.
                    RunCommand(collisionPair.Value, receiver, instigator);
                }
            }
        }

        /// <summary>
        /// Dynamically create a command by detecting arguments
        /// </summary>
        private static void RunCommand(Type command, ICollidable receiver, ICollidable instigator)
        {
            // The command's constructor
            var constructorInfo = command.GetConstructors()[0];
            // The constructor used is GetConstructors()[0], the first public instance constructor
            // reflection returns. A command type with no public constructor makes this indexing
            // throw. With several, reflection does not fix which one comes first. The parameter
            // count read here chooses how arguments are supplied in the switch below.
            var paramCount = constructorInfo.GetParameters().Length;
            // GetInterfaces lists only the interfaces the runtime type implements, inherited ones
            // included. Contains here is LINQ's Enumerable.Contains over that array. A constructor
            // parameter typed as a class, rather than an interface, never matches in the cases
            // below.
            var receiverInterfaces = receiver.GetType().GetInterfaces();
            // Same interface list for the instigator. In the one-parameter case it decides whether
            // the instigator gets a command of its own. In the two-parameter case it decides
            // whether the instigator goes first.
            var instigatorInterfaces = instigator.GetType().GetInterfaces();

            // Only counts of one and two match parameters against the objects; every other count,
            // zero included, goes to the default case. Each built command is cast to ICommand and
            // executed immediately. A command type that does not implement ICommand is still
            // constructed, and then the cast throws InvalidCastException.
            switch (paramCount)
            {
                // The two checks below are independent. When both objects implement the
                // parameter's interface, the command is built and run twice, for the receiver
                // first and then for the instigator. Example: for a parameter typed IGollum, a
                // receiver implementing IGollum and a block that does not, one command is built,
                // for the receiver only. When neither object implements the interface, nothing
                // runs.
                case 1:
                {
                    // The type for a singular parameter
                    var parameterType = constructorInfo.GetParameters()[0].ParameterType;

                    // pass each object that implements the parameter type
                    if (receiverInterfaces.Contains(parameterType))
                    {
                        ((ICommand)constructorInfo.Invoke(new object[]
                        {
                            receiver
                        })).Execute();
                    }

                    // This is not an else branch. It is checked even after the receiver's command
                    // ran, which is what allows a second, separate command instance for the
                    // instigator.
                    if (instigatorInterfaces.Contains(parameterType))
                    {
                        ((ICommand)constructorInfo.Invoke(new object[]
                        {
                            instigator
                        })).Execute();
                    }

                    // Leaving the case here means there is no fallback: when neither object
                    // matched the parameter type, this entry produces no command.
                    break;
                }
                // Only the first parameter's type is tested, and the receiver gets priority. The
                // other object is passed second without being checked against the second
                // parameter; if it does not fit, Invoke throws ArgumentException. Example: with
                // first parameter IGollum, an IGollum receiver and a block instigator, the call is
                // (receiver, instigator). If only the instigator implements IGollum, the order
                // flips to (instigator, receiver). At most one command is built.
                case 2:
                {
                    // The type for the first param
                    var parameterType = constructorInfo.GetParameters()[0].ParameterType;

                    // put the object that implements the first parameter type first
                    if (receiverInterfaces.Contains(parameterType))
                    {
                        ((ICommand)constructorInfo.Invoke(new object[]
                        {
                            receiver, instigator
                        })).Execute();
                    }
                    else if (instigatorInterfaces.Contains(parameterType))
                    {
                        ((ICommand)constructorInfo.Invoke(new object[]
                        {
                            instigator, receiver
                        })).Execute();
                    }

                    // When neither object implements the first parameter type, this break is
                    // reached with nothing constructed, so this entry runs no command.
                    break;
                }
                // Handles parameterless constructors, which get an empty argument array and so
                // cannot see either collided object. A constructor with three or more parameters
                // also lands here, and Invoke with an empty array then throws
                // TargetParameterCountException.
                default:
                    ((ICommand)constructorInfo.Invoke(new object[] { })).Execute();
                    // Ends the switch. RunCommand returns nothing, so Collide cannot tell whether
                    // a command was actually built and executed for an entry.
                    break;
            }
        }
    }
}
