using System;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects
{
    // this class contains variables specific to organisms that depend on their speed.
    internal abstract class SpeedControlledGenericGameObject : BoundedGenericGameObject
    {
        protected bool SpeedControlledDrawSpeed;
        private float updateTextureTimer;
        
        private float timeTillUpdate = GameObjectHelper.DEFAULT_DRAW_TIME; // seconds till texture update; do this with 8 FPS,
        // to show the rotation nicely. Otherwise the rotation will move waaaay too fast in my experience.

        protected SpeedControlledGenericGameObject(Vector2 position, Point hitboxSize, ISprite sprite, IPhysicsManager physicsManager)
            : base(position, hitboxSize, sprite, physicsManager)
        {
        }

        /// <summary>
        /// Overload for objects with a zero-size hitbox.
        /// </summary>
        protected SpeedControlledGenericGameObject(Vector2 position, ISprite sprite, IPhysicsManager physicsManager)
            : this(position, Point.Zero, sprite, physicsManager)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // Physics runs first so the speed factor uses this frame's velocity.
            this.PhysicsManager.Update(gameTime);

            updateTextureTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (SpeedControlledDrawSpeed)
            {
                // speed factor is kept between 0.01 and 10
                float speedFactor = MathHelper.Clamp(Math.Abs(PhysicsManager.Velocity.X), GameObjectHelper.LOW_DRAW_TIMER_BOUND, GameObjectHelper.HIGH_DRAW_TIMER_BOUND);
                // 0.01f is an arbitary really-small number to prevent DIV BY 0 errors
                timeTillUpdate = GameObjectHelper.SPEED_CONTROL_MODIFIER * timeTillUpdate / speedFactor;
                //2 * (1/8) = 1/4, so texture is updated slower at almost-still speeds
            }

            // The timer is zeroed rather than reduced, so any time past the interval is dropped.
            // With speed control on, interval = SPEED_CONTROL_MODIFIER * DEFAULT_DRAW_TIME /
            // speed, so doubling the speed halves it.
            if(updateTextureTimer > timeTillUpdate) // if it has been the right amount of time.
            {
                Sprite.UpdateTexture();
                updateTextureTimer = 0;
            }

            // Clamped after the physics step so the object never ends a frame outside its bounds.
            Position = new Vector2(MathHelper.Clamp(Position.X, LeftPositionBound, RightPositionBound),
                                    MathHelper.Clamp(Position.Y, TopPositionBound, BottomPositionBound));

            // Only objects that can fall get their bounds reset each frame; the others keep the
            // bounds already set.
            if (CanFall)
            {
                ResetPositionBounds();
            }
            // reset to what it was for slow moving things
            timeTillUpdate = GameObjectHelper.DEFAULT_DRAW_TIME;
        }
    }
}
