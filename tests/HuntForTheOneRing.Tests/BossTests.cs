using System;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.GameObjects.Bosses.BossConditionState;
using HuntForTheOneRing.GameObjects.Bosses.BossMovementState;
using HuntForTheOneRing.GameObjects.Enemies;
using HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    /// <summary>The goblin king's level (Content/CustomLevels/boss-level.xml, played from the custom level screen): the king at x 512, Gollum at 352, walls at x 290.</summary>
    public class BossTests
    {
        private static IPlayer Player => Game1.Instance.Players[PlayerIndex.One];

        /// <summary>Settings' Load custom level screen lists the boss level first; Enter on it plays it.</summary>
        private static IBoss LoadBossLevel()
        {
            Game1.Instance.DisplayTitleScreen();
            var screen = new TitleScreen.CustomLevelSelectionScreen(Game1.Instance.GameFont, Game1.Instance.GraphicsDevice);
            // SelectLevel is private, so it is called by name. The new screen's first entry is the
            // one it plays.
            typeof(TitleScreen.CustomLevelSelectionScreen).GetMethod("SelectLevel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            Assert.IsType<ActiveWorld>(Game1.Instance.gameState);
            Assert.Equal("GOBLIN KING", Game1.Instance.Level.Name);
            return Game1.Instance.Level.Boss;
        }

        /// <summary>A goblin of the king's ghoul mound, between the mound and the king, stomped and kicked at him by Gollum.</summary>
        private static IEnemy KickGoblinAtTheKing()
        {
            // At x 470 the goblin starts between the mound and the king at x 512.
            IEnemy goblin = EnemyFactory.CreateSmartGoblin(new Point(470, 192));
            Game1.Instance.Level.GameObjectManager.Register(goblin);
            // The stomp comes before the kick, and the assertion below confirms that this pair
            // leaves the goblin spinning.
            new GollumStompEnemy(goblin).Execute();
            new GollumCollideSpinningRight(Player.Gollum, goblin).Execute();
            Assert.IsType<SpinningGoblin>(goblin.EnemyConditionState);
            return goblin;
        }

        [Fact]
        public void TheKingStandsBehindHisWallsAndAKickedGoblinStartsHisEndSequence()
        {
            GameThread.Run(() =>
            {
                IBoss king = LoadBossLevel();
                Assert.IsType<GoblinKing>(king);
                Assert.IsType<GoblinKingAlive>(king.BossConditionState);

                // his six walls fall into a column on the floor at x 290, closing the arena
                GameThread.Frames(30);
                // Only the walls' final places are checked, after 30 frames of falling.
                var walls = GameThread.InWorld<Wall>();
                Assert.Equal(6, walls.Count);
                Assert.All(walls, wall => Assert.Equal(290, wall.Hitbox.X));
                // Six walls stacked 16 px apart, from y 112 down to 192.
                Assert.Equal(new[] { 112, 128, 144, 160, 176, 192 }, walls.Select(wall => wall.Hitbox.Y).OrderBy(y => y));

                // he halts where he walked to, facing the same way
                king.Move();
                Assert.IsType<BossMovingLeft>(king.BossMovementState);
                // Halting after a left move must keep him facing left.
                king.Halt();
                Assert.IsType<BossHaltedLeft>(king.BossMovementState);

                IEnemy goblin = KickGoblinAtTheKing();
                // The score is read after the kick, so only points awarded from here count toward
                // the boss score.
                int score = Player.Score;
                // The spinning goblin gets up to 30 frames to reach the king.
                Assert.True(GameThread.PlayUntil(30, () => Game1.Instance.gameState is BossEndSequence));
                Assert.IsType<GoblinKingHurt>(king.BossConditionState);
                Assert.IsType<FlippedState>(goblin.EnemyConditionState);
                Assert.Equal(score + BossUtility.BossScore.GOBLINKING_SCORE, Player.Score);
            });
        }

        [Fact]
        public void HisSpecialPowerSparesHimAKickedGoblinAndEndsAfterItsTime()
        {
            GameThread.Run(() =>
            {
                IBoss king = LoadBossLevel();
                // One frame first, so the time spent loading is not counted in timeLeft.
                GameThread.Frames(1);
                double timeLeft = Game1.Instance.Level.TimeLeft;
                king.SpecialMove();
                Assert.IsType<GoblinKingSpecial>(king.BossConditionState);

                // hurt only when alive: the goblin is knocked out, the king is not
                IEnemy goblin = KickGoblinAtTheKing();
                Assert.True(GameThread.PlayUntil(30, () => goblin.EnemyConditionState is FlippedState));
                Assert.IsType<GoblinKingSpecial>(king.BossConditionState);
                Assert.IsType<ActiveWorld>(Game1.Instance.gameState);

                // four seconds of game time after he used it, he is alive again
                Assert.True(GameThread.PlayUntil(150, () => king.BossConditionState is GoblinKingAlive));
                // The lower bound allows 0.01 s of rounding. The upper one allows the special to
                // end up to 0.6 s late, counting frames before the check sees it.
                Assert.InRange(timeLeft - Game1.Instance.Level.TimeLeft, BossUtility.BossTimer.SPECIAL_DURATION - 0.01, BossUtility.BossTimer.SPECIAL_DURATION + 0.6);
            });
        }

        [Fact]
        public void TouchingTheKingHurtsGollum()
        {
            GameThread.Run(() =>
            {
                IBoss king = LoadBossLevel();
                GameThread.Frames(1);
                // His right edge overlaps the king's left edge by 2 px (Left - Width + 2 + Width =
                // Left + 2), with his feet level with the king's bottom.
                Player.Gollum.ForcePosition(new Vector2(king.Hitbox.Left - Player.Gollum.Hitbox.Width + 2, king.Hitbox.Bottom - Player.Gollum.Hitbox.Height));
                Assert.True(GameThread.PlayUntil(5, () => Game1.Instance.gameState is DeathAnimation), "small Gollum dies running into him");
            });
        }
    }
}
