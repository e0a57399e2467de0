using System;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Physics
{
    /// <summary>
    /// Holds a velocity within its bounds and moves the connected rigid body by it every update.
    /// Velocities are in pixels per frame at <see cref="PhysicsHelper.EXPECTED_FPS"/>.
    /// </summary>
    internal abstract class PhysicsManager : IPhysicsManager
    {
        // Bounds used until an object sets its own.
        private const float DEFAULT_X_VELOCITY_BOUND = 10f;
        private const float DEFAULT_Y_VELOCITY_BOUND = 6f;

        protected Vector2 velocity;
        protected Vector2 velocityBounds = new Vector2(DEFAULT_X_VELOCITY_BOUND, DEFAULT_Y_VELOCITY_BOUND);
        protected float xDrag;
        protected bool xDragApplied;
        protected bool xHeldAtZero;
        protected bool yHeldAtZero;
        protected IRigidBody rigidBody;

        public Vector2 Velocity => velocity;

        public virtual void ApplyForce(Vector2 forceToApply)
        {
            velocity += forceToApply;
            BoundVelocity();
        }

        public void SetXVelocityBounds(float velocity)
        {
            velocityBounds.X = Math.Abs(velocity);
            BoundVelocity();
        }

        public void SetYVelocityBounds(float velocity)
        {
            velocityBounds.Y = Math.Abs(velocity);
            BoundVelocity();
        }

        public virtual void ChangeDirection()
        {
            velocity.X = -velocity.X;
        }

        public void SetXDrag(float xDrag)
        {
            this.xDrag = xDrag;
        }

        public void ApplyXDrag()
        {
            xDragApplied = true;
        }

        public void UnapplyXDrag()
        {
            xDragApplied = false;
        }

        // A held component is zeroed at once and gets no gravity or drag in the next update, unless it is unset first;
        // a force applied meanwhile still acts on it.
        public void SetYVelocityToZero()
        {
            velocity.Y = 0;
            yHeldAtZero = true;
        }

        public void UnsetYVelocityToZero()
        {
            yHeldAtZero = false;
        }

        public void SetXVelocityToZero()
        {
            velocity.X = 0;
            xHeldAtZero = true;
        }

        public void UnsetXVelocityToZero()
        {
            xHeldAtZero = false;
        }

        public void ConnectIRigidBody(IRigidBody rigidBody)
        {
            this.rigidBody = rigidBody;
        }

        public virtual void Update(GameTime gameTime)
        {
            float frames = (float)gameTime.ElapsedGameTime.TotalSeconds * PhysicsHelper.EXPECTED_FPS;

            if (!yHeldAtZero)
            {
                velocity.Y += Gravity * frames;
            }

            if (xDragApplied && !xHeldAtZero)
            {
                DragX(frames);
            }

            BoundVelocity();

            if (rigidBody != null)
            {
                rigidBody.Position += velocity * frames;
            }

            xHeldAtZero = yHeldAtZero = false;
        }

        /// <value>The downward pull added to the Y velocity each frame.</value>
        protected virtual float Gravity => PhysicsHelper.GRAVITY_MAGNITUDE;

        private void DragX(float frames)
        {
            float speed = Math.Abs(velocity.X) - xDrag * frames;
            velocity.X = speed < PhysicsHelper.DRAG_DEADZONE ? 0 : Math.Sign(velocity.X) * speed;
        }

        private void BoundVelocity()
        {
            velocity = Vector2.Clamp(velocity, -velocityBounds, velocityBounds);
        }
    }
}
