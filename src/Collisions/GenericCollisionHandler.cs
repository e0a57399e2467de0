/*
 * Turns a collision between two game objects into command objects that are built and run through
 * reflection. The constructor fills a table whose keys are a receiver type, an instigator type and
 * a collision direction, and whose values are command classes. Collide scans that table for
 * entries whose two types equal the arguments' runtime types exactly and whose direction passes
 * SameDirection. For each match it builds the command from its first public constructor, passing
 * the receiver, the instigator, both, or nothing depending on that constructor's parameters, and
 * executes it at once. The table is the only state that lasts between calls; it is built once and
 * never changed afterwards.
 */
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Commands.CollisionCommands;
using HuntForTheOneRing.Commands.CollisionCommands.ProjectileCollisionCommands;
using HuntForTheOneRing.GameObjects;
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Gollum;
using HuntForTheOneRing.GameObjects.Items;
using HuntForTheOneRing.NightmareMode.Spawners;
using HuntForTheOneRing.Tripwires;

namespace HuntForTheOneRing.Collisions
{
    /// <summary>
    /// Holds no references to game objects between calls: each Collide call starts only from the
    /// runtime types of its two arguments and the direction it is given, so one instance can serve
    /// every pair of colliding objects. A new kind of interaction is added as entries in the
    /// constructor's table rather than as code in Collide. The command class must have a first
    /// public constructor that takes zero, one or two parameters. For the one- or two-parameter
    /// shapes, the first parameter must be an interface that one of the colliding objects
    /// implements.
    /// </summary>
    class GenericCollisionHandler : ICollisionHandler
    {
        /// <summary>
        /// Runtime type of the receiver from the most recent Collide call. It is overwritten at the
        /// start of every call and read only inside that same call's loop, so its value between
        /// calls has no meaning to any other code. It is compared against the first type of each
        /// key.
        /// </summary>
        private Type Receiver;
        /// <summary>
        /// Runtime type of the instigator from the most recent Collide call, set right after
        /// Receiver and compared against the second type of each key. GetType gives the concrete
        /// class, so an object whose class derives from a listed type does not match that type's
        /// entries; each concrete class needs its own rows.
        /// </summary>
        private Type Instigator;
        /// <summary>
        /// Maps (receiver type, instigator type, direction) to the command class that handles the
        /// collision. Only the command's Type is stored, not an instance, so a new command is
        /// constructed for every matching collision and no command carries state from one collision
        /// to the next. The field is private and readonly and is assigned only in the constructor.
        /// No shown code adds entries to it or removes entries from it after that.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type, CollisionDirection>, Type> AllCollisionMappings;

        /// <summary>
        /// Builds the whole mapping table up front. Collide depends on the table being complete,
        /// because a combination with no entry just produces no effect instead of an error. The
        /// collection initializer calls Dictionary.Add for each entry, so if the key type treats
        /// two listed keys as equal, construction throws ArgumentException. That depends on how
        /// CollisionDirection compares instances.
        /// </summary>
        public GenericCollisionHandler()
        {
            // Entries fall into groups. Ring, Rations and Helmet as receiver get one command per
            // side against each block type, except FloorBlock, which has only a bottom entry. For
            // the bottom side, Ring uses RingCollideBlockBottom where the other two use
            // ItemCollideBlockBottom. RockProjectile uses ProjectileCollideBlockBottom on the
            // bottom side and RockProjectileShatterCommand on the other sides listed; the two
            // ghoul mound types have no top entry. Projectile–enemy, projectile–boss and
            // enemy–tripwire pairs are listed in both orders, because Collide matches receiver and
            // instigator by position. Tripwire entries use AllDirectionCollision.
            AllCollisionMappings = new Dictionary<Tuple<Type, Type, CollisionDirection>, Type>()
            {
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(BrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(QuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UsedBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UnbreakableBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(GhoulMoundBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(EnemySpawningGhoulMound), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(RingBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},


                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(BrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(QuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UsedBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UnbreakableBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(GhoulMoundBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(EnemySpawningGhoulMound), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(RingBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(BrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(QuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UsedBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UnbreakableBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(GhoulMoundBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(EnemySpawningGhoulMound), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(RingBrickBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(BrickBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(BrickBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(BrickBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(BrickBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FloorBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhoulMoundBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhoulMoundBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhoulMoundBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(EnemySpawningGhoulMound), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(EnemySpawningGhoulMound), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(EnemySpawningGhoulMound), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(RingBrickBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(RingBrickBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(RingBrickBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(RingBrickBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishBrickBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishBrickBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishBrickBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishBrickBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(QuestionBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(QuestionBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(QuestionBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(QuestionBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishQuestionBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(FishQuestionBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UnbreakableBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UnbreakableBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UnbreakableBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UnbreakableBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UsedBlock), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UsedBlock), CollisionDirection.TopCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UsedBlock), CollisionDirection.LeftCollision()), typeof(RockProjectileShatterCommand)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(UsedBlock), CollisionDirection.RightCollision()), typeof(RockProjectileShatterCommand)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Goblin), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Goblin), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Goblin), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Goblin), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(RockProjectile), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(RockProjectile), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(RockProjectile), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(RockProjectile), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Orc), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Orc), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Orc), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(Orc), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(RockProjectile), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(RockProjectile), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(RockProjectile), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(RockProjectile), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhostSpawningOrc), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhostSpawningOrc), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhostSpawningOrc), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GhostSpawningOrc), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(RockProjectile), CollisionDirection.BottomCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(RockProjectile), CollisionDirection.TopCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(RockProjectile), CollisionDirection.LeftCollision()), typeof(ProjectileCollideEnemy)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(RockProjectile), CollisionDirection.RightCollision()), typeof(ProjectileCollideEnemy)},


                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GoblinKing), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GoblinKing), CollisionDirection.TopCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GoblinKing), CollisionDirection.LeftCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(RockProjectile), typeof(GoblinKing), CollisionDirection.RightCollision()), typeof(ProjectileCollideBoss)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKing), typeof(RockProjectile), CollisionDirection.BottomCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKing), typeof(RockProjectile), CollisionDirection.TopCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKing), typeof(RockProjectile), CollisionDirection.LeftCollision()), typeof(ProjectileCollideBoss)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GoblinKing), typeof(RockProjectile), CollisionDirection.RightCollision()), typeof(ProjectileCollideBoss)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishQuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Helmet), typeof(FishQuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishQuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()), typeof(ItemCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Rations), typeof(FishQuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishQuestionBlock), CollisionDirection.TopCollision()), typeof(ItemCollideBlockTop)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishQuestionBlock), CollisionDirection.BottomCollision()), typeof(RingCollideBlockBottom)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishQuestionBlock), CollisionDirection.LeftCollision()), typeof(ItemCollideBlockLeft)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Ring), typeof(FishQuestionBlock), CollisionDirection.RightCollision()), typeof(ItemCollideBlockRight)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentConditionalSelectiveTripwire), typeof(Goblin), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentSelectiveTripwire), typeof(Goblin), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentTripwire), typeof(Goblin), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SelectiveTripwire), typeof(Goblin), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentConditionalSelectiveTripwire), typeof(Orc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentSelectiveTripwire), typeof(Orc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentTripwire), typeof(Orc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SelectiveTripwire), typeof(Orc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(PersistentConditionalSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(PersistentSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(PersistentTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Goblin), typeof(SelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(PersistentConditionalSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(PersistentSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(PersistentTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(Orc), typeof(SelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(PersistentConditionalSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(PersistentSelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(PersistentTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(GhostSpawningOrc), typeof(SelectiveTripwire), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},

                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentConditionalSelectiveTripwire), typeof(GhostSpawningOrc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentSelectiveTripwire), typeof(GhostSpawningOrc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(PersistentTripwire), typeof(GhostSpawningOrc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},
                {new Tuple<Type, Type, CollisionDirection>(typeof(SelectiveTripwire), typeof(GhostSpawningOrc), CollisionDirection.AllDirectionCollision()), typeof(TripTripwire)},


            };
        }

        /// <summary>
        /// Entry point for one detected collision; the direction is only compared, never changed.
        /// Example: a Ring as receiver and a FloorBlock as instigator, with a direction that
        /// SameDirection matches to BottomCollision, finds the (Ring, FloorBlock, Bottom) entry and
        /// runs a new RingCollideBlockBottom. The same pair with the FloorBlock as receiver and the
        /// Ring as instigator finds nothing, because item entries only list the item first. When no
        /// entry matches, the method returns without effect.
        /// </summary>
        public void Collide(ICollidable receiver, ICollidable instigator, CollisionDirection direction)
        {
            // Concrete runtime type, not the declared ICollidable. The receiver must be non-null,
            // or GetType throws NullReferenceException before any command is looked up or run.
            Receiver = receiver.GetType();
            // Instigator's concrete type. A null instigator throws NullReferenceException here,
            // after Receiver has already been overwritten but before any entry is examined.
            Instigator = instigator.GetType();
            // Every entry is scanned instead of looked up by key, so matching goes through
            // Type.Equals and SameDirection rather than the dictionary's own key equality. The
            // loop never breaks, so each entry that passes all three tests produces its own
            // command, in the order the dictionary enumerates. If SameDirection accepts more than
            // one listed direction for the same pair, one collision runs several commands.
            foreach (var possibleMapping in AllCollisionMappings)
            {
                // Skips the entry unless three tests pass: the key's first type is exactly the
                // receiver's type, its second type is exactly the instigator's type, and the
                // incoming direction passes SameDirection against the key's direction. Type.Equals
                // ignores inheritance, so a key for a base class never matches an object of a
                // derived class. SameDirection is called on the incoming direction with the stored
                // one as its argument. Which directions it treats as the same, including how
                // AllDirectionCollision entries are matched, is decided by CollisionDirection, not
                // here.
                if (!possibleMapping.Key.Item1.Equals(Receiver) ||
                    !possibleMapping.Key.Item2.Equals(Instigator) ||
                    !direction.SameDirection(possibleMapping.Key.Item3))
                    continue;

                // Uses only the first element of the public-constructor array returned by
                // reflection. For a command class with no public constructor, this index throws
                // IndexOutOfRangeException. For a class with several public constructors, the
                // branches below assume the first element is the constructor meant to receive the
                // colliding objects.
                var constructor = possibleMapping.Value.GetConstructors()[0];
                // The parameter count picks how the command is built: one argument, two arguments,
                // or an empty argument list for every other count. With zero parameters the
                // command needs nothing from the collision. With three or more, invoking with an
                // empty array makes ConstructorInfo.Invoke throw TargetParameterCountException, so
                // such a class cannot be used as a mapped command.
                var numberOfArguments = constructor.GetParameters().Length;
                // GetInterfaces lists every interface the concrete type implements, including
                // inherited ones, but never a class. A constructor parameter declared as a class
                // type therefore never passes the checks below, and that command is never built in
                // the one- or two-argument branches. The match is exact: Contains compares Type
                // objects by equality, so a parameter typed as a base interface matches only
                // because GetInterfaces also lists inherited interfaces.
                var receiverInterfaces = receiver.GetType().GetInterfaces();
                // Same interface list for the instigator. It is computed again for every matching
                // entry rather than once per call, but it depends only on the object's type, so
                // each computation gives the same set.
                var instigatorInterfaces = instigator.GetType().GetInterfaces();

                // One-parameter commands act on a single object. The receiver and the instigator
                // are tested independently. If both implement the parameter's interface, two
                // separate commands are constructed and executed, the receiver's first. If neither
                // does, this entry has no effect.
                if (numberOfArguments == 1)
                {
                    // Type of the only constructor parameter. It decides which of the two
                    // colliding objects can be handed to the command.
                    var param= constructor.GetParameters()[0].ParameterType;
                    // The receiver check comes before the instigator check, which fixes the
                    // execution order when both pass. Each new command is cast to ICommand and run
                    // at once. If a mapped type does not implement ICommand, the cast throws
                    // InvalidCastException after the constructor has already run.
                    if (receiverInterfaces.Contains(param))
                    {
                        ((ICommand) constructor.Invoke(new object[] {receiver})).Execute();
                    }
                    // Not an else branch, so this check runs even when the receiver's command has
                    // just executed. The instigator's command is constructed only after the
                    // receiver's command has finished Execute, so it is created against whatever
                    // state that first command left behind.
                    if(instigatorInterfaces.Contains(param))
                    {
                        ((ICommand)constructor.Invoke(new object[] { instigator })).Execute();
                    }
                }
                else if(numberOfArguments == 2)
                {
                    // For two-parameter commands only the first parameter type is inspected.
                    // Whichever object implements it goes first, and the other object goes second.
                    // Example: if the first parameter is an interface that only RockProjectile
                    // implements, a (Goblin, RockProjectile) collision invokes the constructor as
                    // (instigator, receiver). The projectile is passed first whichever side
                    // reported the hit, which is how the mirrored table entries can share one
                    // command class.
                    var param = constructor.GetParameters()[0].ParameterType;
                    // The receiver is tried first and the instigator only in the else branch, so
                    // each entry builds at most one command. When both objects implement the first
                    // parameter's interface, the receiver always goes first. The second argument
                    // is not checked against the second parameter's type; Invoke throws
                    // ArgumentException if it cannot be converted. If neither object implements
                    // the first parameter's interface, nothing is constructed for this entry.
                    if (receiverInterfaces.Contains(param))
                    {
                        ((ICommand)constructor.Invoke(new object[] { receiver, instigator })).Execute();
                    }
                    else if (instigatorInterfaces.Contains(param))
                    {
                        ((ICommand)constructor.Invoke(new object[] { instigator, receiver })).Execute();
                    }
                }
                else
                {
                    ((ICommand)constructor.Invoke(new object[] { })).Execute();
                }
            }
        }
    }

}
