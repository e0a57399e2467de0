/*
 * Plays world 1-1 in the real game on the game thread and checks how Gollum's contact with
 * enemies, blocks and items changes his condition, the player's score, lives and fish, and the
 * game state. Each game test starts the level with StartWorld, then places objects with Spawn or
 * steers Gollum through PlayUntil's per-frame input, where Right and Jump stand in for held keys.
 * The last test runs no frames: it reads the collision handlers' mapping tables by reflection and
 * checks that each mapped command's constructor can take the colliding pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Collisions;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.GameObjects.Gollum;
using HuntForTheOneRing.GameObjects.Gollum.Decorators;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates;
using HuntForTheOneRing.GameObjects.Items;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Players;
using Microsoft.Xna.Framework;
using Xunit;
using GollumObject = HuntForTheOneRing.GameObjects.Gollum.Gollum;
using Mappings = System.Collections.Generic.IDictionary<System.Tuple<System.Type, System.Type, HuntForTheOneRing.Collisions.CollisionDirection>, System.Type>;

namespace HuntForTheOneRing.Tests
{
    /// <summary>Collisions of Gollum with enemies, blocks and items, and of rocks, in world 1-1 (blocks at y 144, floor at 208).</summary>
    public class CollisionTests
    {
        private static IPlayer Player => Game1.Instance.Players[PlayerIndex.One];

        /// <summary>
        /// Read through Player each time, so it returns whatever now stands in for Gollum, such as
        /// the Ring's decorator.
        /// </summary>
        private static IGollum Gollum => Player.Gollum;

        /// <summary>Starts world 1-1; its first frame catches up the time spent loading it.</summary>
        private static void StartWorld()
        {
            // PlayLevel goes back to the title screen first, so each test starts the level the way
            // the title screen's buttons do, whatever an earlier test left.
            GameThread.PlayLevel("world-1-1.xml");
            GameThread.Frames(1);
        }

        private static T Spawn<T>(T gameObject)
        {
            // Returns the same object it registers, so a test can place an object and keep its
            // typed reference in one expression.
            Game1.Instance.Level.GameObjectManager.Register(gameObject);
            return gameObject;
        }

        /// <summary>Where Gollum, the items and the enemies are, for failure messages.</summary>
        private static string Where() => $"Gollum {Gollum.Hitbox} {Gollum.ConditionState}, {Game1.Instance.gameState}, score {Player.Score}, "
            + string.Join(", ", GameThread.InWorld<IGameObject>().Where(o => o is IItem || o is IEnemy).Select(o => o.GetType().Name + o.Hitbox));

        /// <summary>
        /// Run once per frame inside PlayUntil's input action, Right and Jump act like holding that
        /// key during that frame.
        /// </summary>
        private static void Right() => new GollumRightCommand().Execute();

        private static void Jump() => new GollumUpCommand().Execute();

        [Fact]
        public void AStompScoresStreakPointsAndRunningIntoAnOrcKillsSmallGollum()
        {
            GameThread.Run(() =>
            {
                StartWorld();
                // y 192 is 16 pixels above the floor at 208.
                IEnemy orc = Spawn(EnemyFactory.Instance.CreateOrc(new Point(100, 192)));

                // Z is held once the orc is near: Gollum jumps and lands on it
                Assert.True(GameThread.PlayUntil(90, () => orc.EnemyConditionState is StompedOrc, () =>
                {
                    // Jumps only once the gap from Gollum's right edge to the orc's left edge is
                    // under 15 pixels; with the orc's left at 100 and Gollum's right at 88, the
                    // gap is 12, so he jumps.
                    if (orc.Hitbox.Left - Gollum.Hitbox.Right < 15) Jump();
                }));
                // The score is exactly STREAK_1, so the stomp was the only thing that scored.
                Assert.Equal(PlayerConfig.STREAK_1, Player.Score);

                // running right, small Gollum meets the level's first orc and dies
                Assert.True(GameThread.PlayUntil(120, () => Game1.Instance.gameState is DeathAnimation, Right));
                Assert.True(Gollum.ConditionState.IsDead());
            });
        }

        [Fact]
        public void TheQuestionBlockHelmetGrowsGollumAndAnOrcShrinksHimOnceWhileHeBlinks()
        {
            GameThread.Run(() =>
            {
                StartWorld();

                // under the question block (x 160-176) he jumps into it, then waits right of it for the helmet that rolls off
                Assert.True(GameThread.PlayUntil(150, () => Game1.Instance.gameState is TransitionState, () =>
                {
                    bool helmetOut = GameThread.InWorld<Helmet>().Any();
                    // Before a Helmet exists he runs right to x 150 and then jumps under the block
                    // at x 160-176. Once a Helmet is in the world he runs on past x 180, right of
                    // the block, where the rolling helmet reaches him. The loop ends when touching
                    // it starts a TransitionState.
                    if (Gollum.Hitbox.X < (helmetOut ? 180 : 150)) Right(); else if (!helmetOut) Jump();
                }), Where());
                Assert.IsType<HelmetTransitionState>(Gollum.ConditionState);
                Assert.True(GameThread.PlayUntil(90, () => Game1.Instance.gameState is ActiveWorld));
                // The helmet state takes over only after the transition hands the game back to
                // ActiveWorld.
                Assert.IsType<HelmetGollumState>(Gollum.ConditionState);

                // he runs into the level's first orc: the world freezes while he shrinks
                Assert.True(GameThread.PlayUntil(60, () => Game1.Instance.gameState is TransitionState, Right));
                // The orc hit takes him from helmet to small through a transition of its own.
                Assert.IsType<SmallTransitionState>(Gollum.ConditionState);
                Assert.True(GameThread.PlayUntil(90, () => Game1.Instance.gameState is ActiveWorld));

                // blinking, he lets the orc walk through him
                Assert.True(Gollum.IsDowngrading);
                // The orc still overlaps him during these 40 frames. Staying in ActiveWorld and
                // small shows that IsDowngrading kept the touch from counting as a second hit.
                GameThread.Frames(40);
                Assert.IsType<ActiveWorld>(Game1.Instance.gameState);
                Assert.IsType<SmallGollumState>(Gollum.ConditionState);
            });
        }

        [Fact]
        public void EveryHitBlinksForTheWholeInvincibilityTime()
        {
            GameThread.Run(() =>
            {
                StartWorld();
                for (int hit = 1; hit <= 2; hit++)
                {
                    // IsDowngrading is set directly, as a hit would set it. An update of
                    // INVINCIBILITY_TIME minus half a second must leave him blinking, and one more
                    // second must pass the limit. The second pass checks that the timer restarts
                    // for a new hit.
                    Gollum.IsDowngrading = true;
                    Gollum.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(GollumSettings.INVINCIBILITY_TIME - 0.5)));
                    Assert.True(Gollum.IsDowngrading, $"hit {hit} still blinks");
                    Gollum.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1)));
                    Assert.False(Gollum.IsDowngrading, $"hit {hit} has stopped blinking");
                }
            });
        }

        [Fact]
        public void WithTheSlingXThrowsRocksThatBounceAndKnockOutAnOrc()
        {
            GameThread.Run(() =>
            {
                StartWorld();
                // The cast reaches the concrete Gollum so that his condition can be set directly
                // to the helmet state before the sling is placed on him.
                var gollum = (GollumObject)Gollum;
                gollum.ConditionState = new HelmetGollumState(gollum);
                Spawn(ItemFactory.Instance.CreateRockSling(Gollum.Hitbox.Location));
                Assert.True(GameThread.PlayUntil(90, () => Gollum.ConditionState is RockSlingGollumState), Where());
                // The 1000 points come from taking the sling.
                Assert.Equal(1000, Player.Score);

                // standing, he throws and then crouches facing right
                new GollumSprintAndShootCommand().Execute();
                new GollumDownCommand().Execute();
                Assert.IsType<RightCrouchGollumState>(Gollum.MovementState);
                new GollumHaltCommand().Execute();

                // X is held while the level's first orc comes: a rock falls, bounces on the floor and meets it
                IEnemy orc = GameThread.InWorld<Orc>().OrderBy(o => o.Hitbox.X).First();
                // The first rock seen is kept, and its Y is recorded in every frame after that.
                RockProjectile rock = null;
                var heights = new List<int>();
                Assert.True(GameThread.PlayUntil(150, () => orc.EnemyConditionState is FlippedState, () =>
                {
                    new GollumSprintAndShootCommand().Execute();
                    rock = rock ?? GameThread.InWorld<RockProjectile>().FirstOrDefault();
                    heights.AddRange(rock == null ? new int[0] : new[] { rock.Hitbox.Y });
                }), Where() + " rock " + string.Join(",", heights));
                // Pairs each height with the one before it. Y grows downward, so a negative rise
                // means the rock went up, which is the bounce: heights 180, 190, 200, 195 give
                // rises 10, 10, -5.
                Assert.Contains(heights.Skip(1).Zip(heights, (next, previous) => next - previous), rise => rise < 0);
                // 1000 from the sling plus STREAK_1 for the orc.
                Assert.Equal(1000 + PlayerConfig.STREAK_1, Player.Score);
            });
        }

        [Fact]
        public void TheFishBlockGivesAFishAndTheHundredthFishALife()
        {
            GameThread.Run(() =>
            {
                StartWorld();
                // At 99, the next fish is the hundredth.
                Player.FishCount = 99;

                // he jumps into the fish question block at x 240
                Assert.True(GameThread.PlayUntil(120, () => Player.Score > 0, () =>
                {
                    // Runs right to x 230, then jumps each frame until the block under x 240 gives
                    // its first points.
                    if (Gollum.Hitbox.X < 230) Right(); else Jump();
                }));
                Assert.Equal(200, Player.Score);
                // The hundredth fish resets the count to zero and adds one life.
                Assert.Equal(0, Player.FishCount);
                Assert.Equal(PlayerConfig.STARTING_LIVES + 1, Player.Lives);
            });
        }

        [Fact]
        public void TheRingMakesGollumKnockOutEnemiesByTouchUntilItWearsOff()
        {
            GameThread.Run(() =>
            {
                StartWorld();

                // a Ring taken away in the frame it was put down is not there to be picked up
                Game1.Instance.Level.GameObjectManager.Unregister(Spawn(ItemFactory.Instance.CreateRing(Gollum.Hitbox.Location)));
                GameThread.Frames(5);
                Assert.IsType<GollumObject>(Gollum);

                Spawn(ItemFactory.Instance.CreateRing(Gollum.Hitbox.Location));
                // Taking the Ring wraps Gollum in StarGollumDecorator, which the Gollum property
                // sees through Player.
                Assert.True(GameThread.PlayUntil(5, () => Gollum is StarGollumDecorator));
                int score = Player.Score;

                // an orc walks into him and is knocked out
                IEnemy orc = Spawn(EnemyFactory.Instance.CreateOrc(new Point(Gollum.Hitbox.Right + 16, 192)));
                Assert.True(GameThread.PlayUntil(40, () => orc.EnemyConditionState is FlippedState));
                Assert.Equal(score + PlayerConfig.STREAK_1, Player.Score);
                // He is still small, so the touch knocked the orc out without hurting him.
                Assert.IsType<SmallGollumState>(Gollum.ConditionState);

                // the Ring wears off after six seconds
                Assert.True(GameThread.PlayUntil(200, () => Gollum is GollumObject));
            });
        }

        [Fact]
        public void ABlockHitTwiceAtOnceTurnsIntoOneUsedBlockAndABrickBreaksOnce()
        {
            GameThread.Run(() =>
            {
                StartWorld();
                // The starting count of UsedBlock lets the test check for exactly one new one.
                int used = GameThread.InWorld<UsedBlock>().Count;
                IBlock question = GameThread.InWorld<QuestionBlock>().First();
                IBlock brick = GameThread.InWorld<BrickBlock>().First();
                question.Activate();
                brick.Activate();
                // The second activations come one frame after the first, before either block has
                // finished reacting.
                GameThread.Frames(1);
                question.Activate();
                brick.Activate();
                GameThread.Frames(30);
                Assert.Equal(used + 1, GameThread.InWorld<UsedBlock>().Count);
                // The score must show a single award for the two hits.
                Assert.Equal(50, Player.Score);
            });
        }

        [Fact]
        public void EveryMappedCommandIsBuiltFromTheCollidingPairInOrder()
        {
            // Keys name the colliding types, or the condition state of Gollum (receiver) or of an enemy or boss (instigator)
            Type Collider(Type key) =>
                typeof(IGollumConditionState).IsAssignableFrom(key) ? typeof(GollumObject)
                : typeof(IEnemyConditionState).IsAssignableFrom(key) ? typeof(Goblin)
                : typeof(IBossConditionState).IsAssignableFrom(key) ? typeof(GameObjects.Bosses.GoblinKing)
                : key;

            var failures = new List<string>();
            foreach (object handler in new object[] { new GollumCollisionHandler(), new GenericCollisionHandler() })
            {
                // Takes every private instance field of the Mappings type, so each table on a
                // handler is checked without naming it.
                var tables = handler.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Select(field => field.GetValue(handler)).OfType<Mappings>();
                foreach (var mapping in tables.SelectMany(table => table))
                {
                    Type receiver = Collider(mapping.Key.Item1), instigator = Collider(mapping.Key.Item2);
                    // Only the first constructor is checked.
                    Type[] parameters = mapping.Value.GetConstructors()[0].GetParameters().Select(p => p.ParameterType).ToArray();
                    bool Leads(Type collider) => collider.GetInterfaces().Contains(parameters[0]);
                    bool Follows(Type collider) => parameters.Length == 1 || parameters[1].IsAssignableFrom(collider);

                    // as RunCommand: the receiver goes first if it fits the first parameter, else the instigator
                    bool built = parameters.Length == 0 || parameters.Length <= 2
                        && (Leads(receiver) ? Follows(instigator) : Leads(instigator) && Follows(receiver));
                    if (!built)
                    {
                        failures.Add($"{mapping.Value.Name} for {mapping.Key.Item1.Name}, {mapping.Key.Item2.Name}");
                    }
                }
            }

            Assert.Empty(failures);
        }
    }
}
