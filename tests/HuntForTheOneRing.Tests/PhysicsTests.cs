/*
 * Checks the physics managers both in play and on their own. The first test plays world-1-1.xml,
 * walks Gollum under a brick by executing GollumRightCommand each frame, then jumps and follows
 * both bodies frame by frame. It reaches the level's loader by reflection on the non-public
 * LevelLoader field. The other tests build managers directly and connect a bare Body when position
 * matters. They apply forces, update by whole frames and compare the results with PhysicsHelper's
 * constants.
 */
using System;
using System.Linq;
using System.Reflection;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.GameObjects.Blocks;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using Microsoft.Xna.Framework;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class PhysicsTests
    {
        /// <summary>
        /// Elapsed time of 1 / EXPECTED_FPS seconds, which the managers count as one frame of
        /// change.
        /// </summary>
        private static readonly GameTime OneFrame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / PhysicsHelper.EXPECTED_FPS));

        /// <summary>
        /// A minimal IRigidBody whose Position the managers move, so the tests can read where a
        /// body went.
        /// </summary>
        private class Body : IRigidBody
        {
            public Vector2 Position { get; set; }
        }

        [Fact]
        public void GollumRunsJumpsBumpsABrickAndLandsBackOnTheFloor()
        {
            GameThread.Run(() =>
            {
                GameThread.PlayLevel("world-1-1.xml");
                // The loader is held in a non-public instance field of Level, so reflection is
                // needed to reach the brick object itself.
                var loader = (ILevelLoader) typeof(Levels.Level).GetField("LevelLoader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game1.Instance.Level);
                BrickBlock brick = loader.GetGameObjects().OfType<BrickBlock>().First(block => block.Position == new Vector2(224, 144));
                IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;
                GameThread.Frames(1);
                // The floor height is taken after a frame in the level, so later checks can
                // compare against where he stands.
                int floor = gollum.Hitbox.Bottom;

                for (int i = 0; i < 80 && gollum.Position.X < 200; i++) // from x 32, at 2.5 px a frame
                {
                    new GollumRightCommand().Execute();
                    GameThread.Frames(1);
                }
                // The loop stops once x reaches 200, so he is at most one 2.5 px step past it.
                Assert.InRange(gollum.Position.X, 200, 203);
                Assert.Equal(floor, gollum.Hitbox.Bottom);

                // Halt switches his run to drag, so he ends standing still, and up starts the
                // jump.
                new GollumHaltCommand().Execute();
                new GollumUpCommand().Execute();
                float highestGollum = gollum.Position.Y, highestBrick = brick.Position.Y;
                // Thirty frames cover the rise, the bump and the fall. The minima are the highest
                // points because y grows downward.
                for (int i = 0; i < 30; i++)
                {
                    GameThread.Frames(1);
                    highestGollum = Math.Min(highestGollum, gollum.Position.Y);
                    highestBrick = Math.Min(highestBrick, brick.Position.Y);
                }

                Assert.Equal(brick.Hitbox.Bottom, highestGollum); // his head met the brick's bottom
                Assert.True(highestBrick < 144, "the bumped brick jumps");
                Assert.Equal(new Vector2(224, 144), brick.Position); // and settles
                Assert.Equal(floor, gollum.Hitbox.Bottom);
                Assert.True(gollum.IsGrounded);
                float stoppedX = gollum.Position.X;
                GameThread.Frames(3);
                Assert.Equal(stoppedX, gollum.Position.X); // drag stopped him
            });
        }

        [Fact]
        public void BoundsHoldImpulses()
        {
            // Bounds clamp whatever force is applied: (-500, -10000) becomes (-2.5, -7), and each
            // sign is kept.
            var gollum = new GollumPhysicsManager();
            gollum.SetXVelocityBounds(2.5f);
            gollum.SetYVelocityBounds(7f);
            gollum.ApplyForce(new Vector2(-500, -10000));
            Assert.Equal(new Vector2(-2.5f, -7), gollum.Velocity);
            gollum.SetXVelocityBounds(-1f); // a bound is a magnitude, and lowering it slows the velocity at once
            Assert.Equal(new Vector2(-1, -7), gollum.Velocity);

            var brick = new BrickBlockPhysicsManager();
            // A bumped brick's upward speed is clamped to BRICK_BLOCK_Y_VELOCITY_BOUNDS.
            brick.ApplyForce(new Vector2(0, -30));
            Assert.Equal(-PhysicsHelper.BRICK_BLOCK_Y_VELOCITY_BOUNDS, brick.Velocity.Y);
        }

        [Fact]
        public void GravityPullsTheBodyEachFrame()
        {
            var body = new Body();
            var physics = new GollumPhysicsManager();
            physics.ConnectIRigidBody(body);

            physics.Update(OneFrame);
            // After one frame the velocity has gained one GRAVITY_MAGNITUDE, and the body moved by
            // the new velocity, so both equal it.
            Assert.Equal(PhysicsHelper.GRAVITY_MAGNITUDE, physics.Velocity.Y, 4);
            Assert.Equal(PhysicsHelper.GRAVITY_MAGNITUDE, body.Position.Y, 4);

            physics.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(2 / PhysicsHelper.EXPECTED_FPS)));
            Assert.Equal(3 * PhysicsHelper.GRAVITY_MAGNITUDE, physics.Velocity.Y, 4); // two frames' pull
            // Worked through: velocity goes from 1g to 1g + 2g = 3g, and position goes from 1g to
            // 1g + 3g * 2 = 7g.
            Assert.Equal(7 * PhysicsHelper.GRAVITY_MAGNITUDE, body.Position.Y, 4); // moved two frames at the new velocity
        }

        [Theory]
        [InlineData(1f)]
        [InlineData(-0.95f)]
        public void DragSlowsToAStopWithoutReversing(float speed)
        {
            var physics = new GollumPhysicsManager();
            physics.ApplyForce(new Vector2(speed, 0));
            physics.Update(OneFrame);
            Assert.Equal(speed, physics.Velocity.X); // no drag until it is applied

            physics.ApplyXDrag();
            physics.Update(OneFrame);
            // One frame of drag takes GOLLUM_X_DRAG_COEFFICIENT off the size of the speed.
            Assert.Equal(speed - Math.Sign(speed) * PhysicsHelper.GOLLUM_X_DRAG_COEFFICIENT, physics.Velocity.X, 4);
            for (int i = 0; i < 4; i++)
            {
                physics.Update(OneFrame);
            }
            Assert.Equal(0f, physics.Velocity.X); // the last step falls below DRAG_DEADZONE: stopped, not reversed

            physics.UnapplyXDrag();
            // With drag off, the velocity from a new force comes through an update unchanged.
            physics.ApplyForce(new Vector2(speed, 0));
            physics.Update(OneFrame);
            Assert.Equal(speed, physics.Velocity.X);
        }

        [Fact]
        public void AHeldZeroSkipsOneUpdateUnlessUnset()
        {
            var body = new Body();
            var physics = new GollumPhysicsManager();
            physics.ConnectIRigidBody(body);
            physics.ApplyForce(new Vector2(2, 5));
            // The velocity starts at (2, 5) with drag on, so the zeroing below has something to
            // clear.
            physics.ApplyXDrag();

            // Zeroing clears the velocity at once and holds it through the next update.
            physics.SetYVelocityToZero();
            physics.SetXVelocityToZero();
            Assert.Equal(Vector2.Zero, physics.Velocity);
            physics.ApplyForce(new Vector2(1, 0)); // a force applied meanwhile still acts, without drag
            physics.Update(OneFrame);
            Near(new Vector2(1, 0), physics.Velocity); // no gravity this update
            Near(new Vector2(1, 0), body.Position);

            physics.Update(OneFrame); // the hold lasted one update
            // On the second update drag acts again, giving 1 - coefficient, and gravity adds one
            // GRAVITY_MAGNITUDE to y from 0.
            Near(new Vector2(1 - PhysicsHelper.GOLLUM_X_DRAG_COEFFICIENT, PhysicsHelper.GRAVITY_MAGNITUDE), physics.Velocity);

            physics.SetYVelocityToZero();
            // Unsetting right after setting cancels the hold, so gravity acts in the very next
            // update.
            physics.UnsetYVelocityToZero();
            physics.Update(OneFrame);
            Assert.Equal(PhysicsHelper.GRAVITY_MAGNITUDE, physics.Velocity.Y, 4);
        }

        [Fact]
        public void ConstantManagersKeepTheirSpeed()
        {
            var walker = new ConstantXVelocityPhysicsManager(-1f);
            // A force of -500 leaves x at the walking speed -1.
            walker.ApplyForce(new Vector2(-500, 0));
            walker.Update(OneFrame);
            Near(new Vector2(-1, PhysicsHelper.GRAVITY_MAGNITUDE), walker.Velocity); // a steady pace, and gravity
            walker.ChangeDirection();
            walker.Update(OneFrame);
            Assert.Equal(1f, walker.Velocity.X); // turned at a wall
            walker.SetXVelocityToZero();
            // Zeroing stops it for one update only, and the next update restores speed 1.
            walker.Update(OneFrame);
            Assert.Equal(0f, walker.Velocity.X);
            walker.Update(OneFrame);
            Assert.Equal(1f, walker.Velocity.X);

            var body = new Body();
            var ghost = new ConstantVelocityPhysicsManager(new Vector2(-1, 0.5f));
            ghost.ConnectIRigidBody(body);
            // ChangeDirection flips only x, so (-1, 0.5) becomes (1, 0.5). Two updates then move
            // the body by (2, 1).
            ghost.ChangeDirection();
            ghost.Update(OneFrame);
            ghost.Update(OneFrame);
            Near(new Vector2(1, 0.5f), ghost.Velocity); // floats: no gravity
            Near(new Vector2(2, 1), body.Position);

            var still = new NullPhysicsManager();
            still.ConnectIRigidBody(body);
            // NullPhysicsManager ignores the force and leaves the body where the ghost left it.
            still.ApplyForce(new Vector2(0, -500));
            still.Update(OneFrame);
            Assert.Equal(Vector2.Zero, still.Velocity);
            Near(new Vector2(2, 1), body.Position);
        }

        // A frame of the game's fixed step lasts a whole number of ticks, a little less than 1/30 s.
        private static void Near(Vector2 expected, Vector2 actual)
        {
            // The 1e-3 tolerance on the distance absorbs the small gap between that step and 1 /
            // EXPECTED_FPS.
            Assert.True(Vector2.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
        }
    }
}
