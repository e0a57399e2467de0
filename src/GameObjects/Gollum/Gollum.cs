/*
 * The player-controlled character. A condition state (size and power) and a movement state decide
 * what each input does, and assigning either one refreshes the texture and hitbox looked up from
 * both state names. Input methods either apply forces through the physics manager or hand off to
 * the current state, which may replace itself by setting the property. Update runs both states,
 * ticks the invincibility, shoot and sprint timers, detects falling from the change in Y, and
 * adjusts the velocity bounds and drag for sprinting before the base update.
 */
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
            // Every state change goes through these setters so the sprite and hitbox match the new
            // pair of states.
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
        float shootTimer = GollumSettings.SHOOT_DELAY;
        private float jumpAmount = GollumSettings.HELD_JUMP_FORCE;
        float invincibilityTimer = GollumSettings.INVINCIBILITY_TIME;
        /// <summary>
        /// Multiplier on movement force, kept between 1 and FULL_SPRINT; Sprint raises it and every
        /// Update lowers it a step.
        /// </summary>
        float sprintModifier;
        bool isSprinting;


        public Gollum(ISprite sprite, Point position, PlayerIndex playerIndex) : base(position.ToVector2(), sprite, new GollumPhysicsManager())
        {
            // Fields are set directly here, bypassing the setters, so the hitbox and sprite are
            // refreshed explicitly below.
            conditionState = new SmallGollumState(this);
            movementState = new RightIdleGollumState(this);
            UpdateHitBox();
            UpdateSprite();
            PhysicsManager.SetXVelocityBounds(GollumSettings.X_VELOCITY_BOUND);
            PhysicsManager.SetYVelocityBounds(GollumSettings.Y_VELOCITY_BOUND);
            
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
            PhysicsManager.ApplyForce(new Vector2(sprintModifier*GollumSettings.GOLLUM_MOVEMENT_FORCE, 0));
        }

        public void MoveLeft()
        {
            PhysicsManager.ApplyForce(new Vector2(sprintModifier * -GollumSettings.GOLLUM_MOVEMENT_FORCE, 0));
        }

        public void MoveUp() 
        {
            PhysicsManager.ApplyForce(new Vector2(0, -jumpAmount));
            // Each call scales the next jump force by JUMP_MODIFIER, clamped to 0..JUMP_BOUND, so
            // a held jump applies a changing force; Update resets it to HELD_JUMP_FORCE while
            // grounded.
            jumpAmount = MathHelper.Clamp(GollumSettings.JUMP_MODIFIER * jumpAmount, 0, GollumSettings.JUMP_BOUND);
        }

        public void Sprint()
        { 
            // Has to be called every frame to keep its effect: Update clears isSprinting at its
            // end and decays the modifier by SPRINT_MODIFIER_OFFSET.
            sprintModifier = MathHelper.Clamp(sprintModifier + GollumSettings.ADDED_SPRINT, 1, GollumSettings.FULL_SPRINT);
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
            // Vertical velocity is zeroed only if Gollum was already grounded and not moving
            // upward (jumps apply negative Y force); a rising Gollum keeps its upward speed while
            // the flag is still set.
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
            // The timer counts down in Update, so shots are at least SHOOT_DELAY seconds apart.
            if (shootTimer < 0)
            {
                MovementState.Shoot();
                shootTimer = GollumSettings.SHOOT_DELAY;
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
            // Position shifts by the old size minus the new size: going from 16x16 to 16x32 gives
            // diff (0,-16), moving Position 16 up.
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
                    invincibilityTimer = GollumSettings.INVINCIBILITY_TIME;
                }
            }
            if (IsGrounded)
            {
                jumpAmount = GollumSettings.HELD_JUMP_FORCE;
            }
            if (isSprinting)
            {
                // While sprinting, the X bound grows by the current modifier; a modifier of 1.5
                // adds 1.5 to X_VELOCITY_BOUND.
                PhysicsManager.SetXVelocityBounds(GollumSettings.X_VELOCITY_BOUND + sprintModifier);
            }
            else
            {
                PhysicsManager.SetXVelocityBounds(GollumSettings.X_VELOCITY_BOUND);
            }
            // A downward move of more than FALLING_CHECK since the last Update marks Gollum
            // airborne, which blocks Jump.
            if (Position.Y - previousPosition.Y > GollumSettings.FALLING_CHECK)
            {
                IsGrounded = false;
            }
            SpeedControlledDrawSpeed = !ConditionState.IsInTransition();
            shootTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            sprintModifier = MathHelper.Clamp(sprintModifier - GollumSettings.SPRINT_MODIFIER_OFFSET, 1, GollumSettings.FULL_SPRINT);
            // Drag falls as the sprint grows: with the modifier at 1 it is MAX_X_DRAG, and at
            // FULL_SPRINT it is MAX_X_DRAG divided by FULL_SPRINT.
            PhysicsManager.SetXDrag(GollumSettings.MAX_X_DRAG / sprintModifier);
            previousPosition = Position;
            isSprinting = false;
            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Tinted with the condition state's Alpha color, which is White unless a state changes
            // it.
            Sprite.Draw(spriteBatch, Hitbox, ConditionState.Alpha);
        }

        public void StrollRight()
        {
            // Scripted walk: pushes right while holding vertical velocity at zero and applying
            // horizontal drag.
            MoveRight();
            PhysicsManager.SetYVelocityToZero();
            PhysicsManager.ApplyXDrag();
        }
        /// <summary>
        /// Swaps in a NullPhysicsManager; Reset installs a fresh GollumPhysicsManager with the
        /// default bounds.
        /// </summary>
        public void Possess() => PhysicsManager = new NullPhysicsManager();

        public void Reset()
        {
            PhysicsManager = new GollumPhysicsManager();
            PhysicsManager.SetXVelocityBounds(GollumSettings.X_VELOCITY_BOUND);
            PhysicsManager.SetYVelocityBounds(GollumSettings.Y_VELOCITY_BOUND);
        }

        public void InstaKill()
        {
            // Goes through the setter, so the sprite and hitbox switch to the dead state's.
            ConditionState = new DeadGollumState(this);
        }
    }
}
