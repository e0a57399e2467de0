using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects
{
    // Makes the barebone GameObject with most of the logic
    internal class GenericGameObject : IGameObject
    {
        // hitbox size is not necessarily the size of its sprite.
        public Point Size;

        // Hitbox is defined as having a size similar to the sprite of its size and is located at its position determined by the all of its physics.
        private Rectangle hitbox;
        /// <summary>
        /// Rebuilt from Position and Size on every read; ToPoint truncates toward zero, e.g.
        /// Position (3.7, -1.2) gives Location (3, -1).
        /// </summary>
        public Rectangle Hitbox
        {
            get
            {
                hitbox.Location = Position.ToPoint();
                hitbox.Size = Size;
                return hitbox;
            }
        }

        // getter only for sprite; setting should really be done internally because of constructor stuff.
        public ISprite Sprite { get; protected set; }
        
        // property that auto-registers IRigidBody with physicsmanager.
        private IPhysicsManager physicsManager;
        public IPhysicsManager PhysicsManager
        {
            get { return physicsManager; }
            // Every assignment connects this object to the new manager; assigning null throws at
            // the connect call.
            set 
            { 
                physicsManager = value; 
                physicsManager.ConnectIRigidBody(this); 
            }
        }

        public Vector2 Position { get; set; }

        // some entities should not fall (like healing items)
        protected bool CanFall = true;

        protected GenericGameObject(Vector2 position, Point hitboxSize, ISprite sprite, IPhysicsManager physicsManager)
        {
            Position = position;
            this.Size = hitboxSize;
            this.Sprite = sprite;
            // Assigned through the property so the manager is connected, after Position and Size
            // are already set.
            this.PhysicsManager = physicsManager;
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            Sprite.Draw(spriteBatch, Hitbox);
        }

        public virtual void Update(GameTime gameTime)
        {
            // Physics moves the object before the sprite texture advances each frame.
            PhysicsManager.Update(gameTime);
            Sprite.UpdateTexture();
        }

        public virtual void ForcePosition(Vector2 newPosition)
        {
            Position = newPosition;
        }

        public void ForceXPosition(float newXPosition)
        {
            Position = new Vector2(newXPosition, Position.Y);
        }

        public void ForceYPosition(float newYPosition)
        {
            Position = new Vector2(Position.X, newYPosition);
        }
    }
}
