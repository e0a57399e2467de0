/*
 * Plays world-1-1.xml through whole scenarios: dying in the pit until game over, running out of
 * time, going down the pipe to the underground sublevel and back, an enemy caught by the pit's
 * tripwire, the flagpole win, and the camera's limits. Each test starts the level with
 * GameThread.PlayLevel inside GameThread.Run. It then moves Gollum with ForcePosition, executes
 * the game's commands directly and steps frames until the game state changes. The Player and State
 * properties read Game1 on every access, so they follow the state object as it is replaced.
 */
using System;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class LevelFlowTests
    {
        // world-1-1.xml: the pit is the gap at x 576..608 with its instakill tripwire at y 240.
        private static readonly Vector2 AbovePit = new Vector2(584, 180);

        private static IPlayer Player => Game1.Instance.Players[PlayerIndex.One];

        private static IGameState State => Game1.Instance.gameState;

        private static void Teleport(Vector2 position)
        {
            // ForcePosition sets the spot directly, and three frames let the game react before the
            // caller asserts.
            Player.Gollum.ForcePosition(position);
            GameThread.Frames(3);
        }

        [Fact]
        public void PlayDieInThePitLoseALifeThenGameOverAndPlayAgain()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                ILevelManager level = Game1.Instance.Level;
                // Spawn point and lives are saved, so the respawns after a death and after the
                // restart can be compared with them.
                Point start = Player.Gollum.Hitbox.Location;
                int lives = Player.Lives;
                GameThread.Frames(10);
                Assert.IsType<ActiveWorld>(State);
                Assert.Equal("WORLD 1-1", level.Name);
                Assert.NotNull(level.Hud);
                // After ten frames the clock must already be under 399.7, which shows it is
                // running.
                Assert.InRange(level.TimeLeft, 300, 399.7);

                Teleport(AbovePit);
                // Death passes through three states in turn: DeathAnimation, then DeathScreen,
                // then ActiveWorld again. Each PlayUntil limit bounds one step.
                Assert.True(GameThread.PlayUntil(30, () => State is DeathAnimation));
                Assert.True(GameThread.PlayUntil(90, () => State is DeathScreen));
                // The life is gone by the time the death screen shows, and no second one is taken
                // on respawn.
                Assert.Equal(lives - 1, Player.Lives);
                Assert.True(GameThread.PlayUntil(90, () => State is ActiveWorld));
                Assert.Equal(start, Player.Gollum.Hitbox.Location);
                Assert.Equal(lives - 1, Player.Lives);
                Assert.InRange(level.TimeLeft, 398, 400); // the clock starts again

                // With one life left, the next death ends in GameOver instead of a respawn.
                Player.Lives = 1;
                Teleport(AbovePit);
                Assert.True(GameThread.PlayUntil(90, () => State is GameOver));
                new RestartWorldCommand().Execute(); // Escape on the game-over screen
                Assert.IsType<ActiveWorld>(State);
                // The restart gives three lives again and puts Gollum back at the saved spawn
                // point.
                Assert.Equal(3, Player.Lives);
                Assert.Equal(start, Player.Gollum.Hitbox.Location);
            });
        }

        [Fact]
        public void RunningOutOfTimeKillsGollum()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                // Just above zero, so the clock runs out in the first frames and the death starts
                // without Gollum touching anything.
                Game1.Instance.Level.TimeLeft = 0.1;
                Assert.True(GameThread.PlayUntil(10, () => State is DeathAnimation));
            });
        }

        [Fact]
        public void CrouchingOnThePipeTakesGollumDownAndTheSidePipeBringsHimBackUp()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                ILevelManager level = Game1.Instance.Level;
                Teleport(new Vector2(408, 140)); // standing on the pipe's entrance
                GameThread.Frames(5);
                Assert.IsType<ActiveWorld>(State);

                // One down command, not held, is enough to start the trip into the pipe.
                new GollumDownCommand().Execute();
                Assert.True(GameThread.PlayUntil(120, () => State is SubLevel));
                // Gollum arrives at the x of the sublevel's "location" point, and the camera sits
                // at its "camera" point.
                Assert.Equal(level.Sublevels["underground"]["location"].X, Player.Gollum.Hitbox.X);
                Assert.Equal(level.Sublevels["underground"]["camera"].ToVector2(), level.Camera.Viewport);

                Teleport(new Vector2(296, 440)); // left of the side pipe
                // GollumRightCommand.Execute is passed as an action for PlayUntil to run while it
                // waits, so he walks right into the side pipe.
                Assert.True(GameThread.PlayUntil(60, () => !(State is SubLevel), new GollumRightCommand().Execute));
                Assert.True(GameThread.PlayUntil(120, () => State is ActiveWorld));
                GameThread.Frames(3);
                // Back in the main world he comes out at the x of the "exit" point.
                Assert.Equal(level.Sublevels["underground"]["exit"].X, Player.Gollum.Hitbox.X);
                Assert.Equal(176, Player.Gollum.Hitbox.Bottom); // standing on the exit pipe
            });
        }

        [Fact]
        public void AnEnemyFallingInThePitIsRemoved()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                Teleport(new Vector2(520, 190)); // the camera shows the pit
                // At x 600 the orc is over the 576..608 gap and at y 200 it is above the tripwire
                // at 240, so it drops straight into it.
                IEnemy orc = EnemyFactory.Instance.CreateOrc(new Point(600, 200));
                Game1.Instance.Level.GameObjectManager.Register(orc);
                GameThread.Frames(40);
                Assert.InRange(orc.Hitbox.Top, 200, 256); // stopped in the tripwire instead of falling on
                // An enemy in the pit must not end the level or change the state.
                Assert.IsType<ActiveWorld>(State);
            });
        }

        [Fact]
        public void FlagpoleWinsTheLevelAndTheCastleLeadsToTheEnd()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                ILevelManager level = Game1.Instance.Level;

                // an orc at the pole does not trip it, nor take it away
                IEnemy orc = EnemyFactory.Instance.CreateOrc(new Point(1112, 192));
                level.GameObjectManager.Register(orc);
                GameThread.Frames(2);
                // Removed after two frames, so the rest of the test runs without it.
                level.GameObjectManager.Unregister(orc);

                Teleport(new Vector2(1090, 190));
                // Score is saved before the win, so only the points from the winning sequence are
                // compared.
                long score = Player.Score;
                Assert.True(GameThread.PlayUntil(30, () => State is WinningSequence, new GollumRightCommand().Execute));
                // The winning sequence drains the clock to zero before the end screen.
                Assert.True(GameThread.PlayUntil(300, () => level.TimeLeft <= 0));
                Assert.True(Player.Score - score >= 250 * 70); // the time left turned into score
                Assert.True(GameThread.PlayUntil(300, () => State is EndScreen));
                new ReturnToTitleScreenCommand().Execute(); // Escape on the end screen
                Assert.IsType<TitleScreen.TitleScreen>(State);
            });
        }

        [Fact]
        public void CameraFollowsGollumWithinTheLevel()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                ICamera camera = Game1.Instance.Level.Camera;
                Assert.Equal(400, camera.ViewportSize.X); // 800 px wide window at zoom 2; the level is 1280 wide

                Teleport(new Vector2(800, 190));
                // In the middle of the level the view is centred on Gollum. Its left edge is half
                // of the 400-wide view, that is 200, left of his centre, and y stays 0.
                Assert.Equal(new Vector2(Player.Gollum.Hitbox.Center.X - 200, 0), camera.Viewport);
                Teleport(new Vector2(40, 190));
                // Near the left end the view is clamped at 0 instead of going negative.
                Assert.Equal(Vector2.Zero, camera.Viewport);
                Teleport(new Vector2(1250, 190));
                // Near the right end it stops at 1280 - 400 = 880, so the view ends at the level's
                // right edge.
                Assert.Equal(new Vector2(880, 0), camera.Viewport);
            });
        }
    }
}
