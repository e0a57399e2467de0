using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.LevelObjects;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects.Gollum
{
    class Gollum : SpeedControlledGenericGameObject, IGollum
    {
        private IGollumConditionState conditionState;
        private IGollumMovementState movementState;

        private Vector2 previousPosition;

        public Point Velocity => PhysicsManager.Velocity.ToPoint();
        public IGollumConditionState ConditionState
        {
            get => conditionState;
            set
            {
                conditionState = value;
                UpdateSprite();
                UpdateHitBox();
            }
        }
        public IGollumMovementState MovementState
        {
            get => movementState;
            set
            {
                movementState = value;
                UpdateSprite();
                UpdateHitBox();
            }
        }
        public bool CanJump { get; set; }
        public bool IsDowngrading { get; set; }
        public bool IsGrounded { get; set; }
        public PlayerIndex PlayerIndex{ get; private set; }
        public int KillStreak { get; set; }
        float shootTimer = 1;
        private float jumpAmount = 3.5f;
        float invincibilityTimer = 5;
        float sprintModifier;
        bool isSprinting;


        public Gollum(ISprite sprite, Point position, PlayerIndex playerIndex) : base(position.ToVector2(), sprite, new GollumPhysicsManager())
        {
            conditionState = new SmallGollumState(this);
            movementState = new RightIdleGollumState(this);
            UpdateHitBox();
            UpdateSprite();
            PhysicsManager.SetXVelocityBounds(2.5f);
            PhysicsManager.SetYVelocityBounds(7f);
            
            IsDowngrading = false;
            isSprinting = false;
            IsGrounded = true;
            CanJump = true;
            PlayerIndex = playerIndex;
            sprintModifier = 1;
            previousPosition = Position;
            KillStreak = 0;
        }

        public void MoveRight()
        {
            PhysicsManager.ApplyForce(new Vector2(sprintModifier*1, 0));
        }

        public void MoveLeft()
        {
            PhysicsManager.ApplyForce(new Vector2(sprintModifier * -1, 0));
        }

        public void MoveUp() 
        {
            PhysicsManager.ApplyForce(new Vector2(0, -jumpAmount));
            jumpAmount = MathHelper.Clamp(0.6f * jumpAmount, 0, 1000);
        }

        public void Sprint()
        { 
            sprintModifier = MathHelper.Clamp(sprintModifier + 0.6f, 1, 1.3f);
            isSprinting = true; 
        }

        public int GetYVelocity() 
        {
            return (int)PhysicsManager.Velocity.Y;
        }

        public void SetYVelocityZero()
        {
            PhysicsManager.SetYVelocityToZero();
        }

        public void GroundMe()
        {
            if (IsGrounded && GetYVelocity() >= 0)
            {
                SetYVelocityZero();
            }
            IsGrounded = true;
        }
        public void RunRight() => MovementState.RunRight();

        public void RunLeft() => MovementState.RunLeft();

        public void Jump()
        {
            if (IsGrounded)
            {
                MovementState.Jump();
            }
        }

        public void Crouch() => MovementState.Crouch();

        public void Shoot()
        {
            if (shootTimer < 0)
            {
                MovementState.Shoot();
                shootTimer = 1f;
            }
        }

        public void Halt() => MovementState.Halt();

        public void Bounce() => MovementState.Bounce();

        public void Upgrade() => ConditionState.Upgrade();

        public void Downgrade() => ConditionState.Downgrade();

        private void UpdateSprite() => Sprite.ChangeTextureManager(GollumManagerFactory.Instance.GetTexture(conditionState.ToString(), movementState.ToString()));

        private void UpdateHitBox()
        {
            Point newSize = GollumManagerFactory.Instance.GetHitboxSize(conditionState.ToString(), movementState.ToString());
            Point diff = Size - newSize;
            Size = newSize;
            Position += diff.ToVector2();
        }

        public override void Update(GameTime gameTime)
        {
            MovementState.Update(gameTime);
            ConditionState.Update(gameTime);
            if (IsDowngrading)
            {
                invincibilityTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (invincibilityTimer < 0)
                {
                    IsDowngrading = false;
                    invincibilityTimer = 5;
                }
            }
            if (IsGrounded)
            {
                jumpAmount = 3.5f;
            }
            if (isSprinting)
            {
                PhysicsManager.SetXVelocityBounds(2.5f + sprintModifier);
            }
            else
            {
                PhysicsManager.SetXVelocityBounds(2.5f);
            }
            if (Position.Y - previousPosition.Y > 1.6f)
            {
                IsGrounded = false;
            }
            SpeedControlledDrawSpeed = !ConditionState.IsInTransition();
            shootTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            sprintModifier = MathHelper.Clamp(sprintModifier - 0.05f, 1, 1.3f);
            PhysicsManager.SetXDrag(0.2f / sprintModifier);
            previousPosition = Position;
            isSprinting = false;
            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            Sprite.Draw(spriteBatch, Hitbox, ConditionState.Alpha);
        }

        public void StrollRight()
        {
            MoveRight();
            PhysicsManager.SetYVelocityToZero();
            PhysicsManager.ApplyXDrag();
        }
        public void Possess() => PhysicsManager = new NullPhysicsManager();

        public void Reset()
        {
            PhysicsManager = new GollumPhysicsManager();
            PhysicsManager.SetXVelocityBounds(2.5f);
            PhysicsManager.SetYVelocityBounds(7f);
        }

        public void InstaKill()
        {
            ConditionState = new DeadGollumState(this);
        }
    }
}
