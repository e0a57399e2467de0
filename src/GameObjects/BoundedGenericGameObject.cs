/*
 * Keeps a game object inside up to four edges that callers set through BoundTop, BoundBottom,
 * BoundLeft and BoundRight. Update first runs the base physics and sprite update, then clamps the
 * new position into those edges. Unset edges sit at the float extremes, so they never restrict
 * anything.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using HuntForTheOneRing.Sprites;

namespace HuntForTheOneRing.GameObjects
{
    abstract class BoundedGenericGameObject : GenericGameObject, IBoundable
    {
        // We initialize the bounds to basically unfetterable values here.
        protected float TopPositionBound = float.MinValue;
        protected float BottomPositionBound = float.MaxValue;
        protected float LeftPositionBound = float.MinValue;
        protected float RightPositionBound = float.MaxValue;

        protected BoundedGenericGameObject(Vector2 position, Point hitboxSize, ISprite sprite, IPhysicsManager physicsManager) : base(position, hitboxSize, sprite, physicsManager)
        {
        }

        protected BoundedGenericGameObject(Vector2 position, Point hitboxSize) : this(position, hitboxSize, new NullSprite(), 
            new NullPhysicsManager())
        {
        }

        protected void ResetPositionBounds()
        {
            ResetTopBound();
            ResetBottomBound();
            ResetLeftBound();
            ResetRightBound();
        }

        private void ResetTopBound()
        {
            TopPositionBound = float.MinValue;
        }

        private void ResetBottomBound()
        {
            BottomPositionBound = float.MaxValue;
        }

        private void ResetLeftBound()
        {
            LeftPositionBound = float.MinValue;
        }

        private void ResetRightBound()
        {
            RightPositionBound = float.MaxValue;
        }

        public void BoundTop(float bound)
        {
            TopPositionBound = bound;
        }

        /// <summary>
        /// Setting a floor also zeroes vertical velocity through the physics manager, so landing
        /// stops the motion and not just the position.
        /// </summary>
        public virtual void BoundBottom(float bound)
        {
            BottomPositionBound = bound;
            PhysicsManager.SetYVelocityToZero();
        }

        public void BoundLeft(float bound)
        {
            LeftPositionBound = bound;
        }

        public void BoundRight(float bound)
        {
            RightPositionBound = bound;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Top is the minimum and Bottom the maximum for Y; for example, with
            // BottomPositionBound 200, an object that physics moved to Y 215 is put back to 200.
            Position = new Vector2(MathHelper.Clamp(Position.X, LeftPositionBound, RightPositionBound),
                                    MathHelper.Clamp(Position.Y, TopPositionBound, BottomPositionBound));

            if (CanFall)
            {
                // Objects that can fall clear every edge after clamping, so a bound lasts for one
                // Update and must be set again each frame; objects that cannot fall keep theirs.
                ResetPositionBounds();
            }
        }
    }
}
