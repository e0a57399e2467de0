/*
 * Base for bosses that pairs two swappable state objects, a condition state and a movement state,
 * and keeps the boss's sprite, hitbox and horizontal physics in step with them. Every state
 * transition assigns through BossConditionState or BossMovementState, whose setters refresh the
 * texture and hitbox from the two states' names once both are set. Move, Halt and ChangeDirection
 * first set the physics manager and then tell the movement state, while SpecialMove and GetHurt
 * hand off to the condition state. GoblinKing is the concrete boss: it summons an obstacle and
 * starts halted, facing left and alive.
 */
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Bosses.BossConditionState;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Physics;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Bosses
{
    abstract class Boss : SpeedControlledGenericGameObject, IBoss
    {
        /// <summary>
        /// These map the pair of state names to a hitbox size and to a texture manager; the
        /// subclass supplies both.
        /// </summary>
        private readonly HitboxGetter hitboxGetter;
        private readonly TextureGetter textureGetter;

        private IBossMovementState movementState;
        private IBossConditionState conditionState;

        public IBossConditionState BossConditionState
        {
            get
            {
                return conditionState;
            }
            set
            {
                conditionState = value;
                // Setting either state re-derives the sprite and hitbox, so a transition shows the
                // moment it is assigned.
                UpdateSpriteAndHitboxIfAble();
            }
        }

        public IBossMovementState BossMovementState
        {
            get
            {
                return movementState;
            }
            set
            {
                movementState = value;
                UpdateSpriteAndHitboxIfAble();
            }
        }

        protected Boss(ISprite sprite, Point position, HitboxGetter hitboxGetter, TextureGetter textureGetter) : 
            base(position.ToVector2(), sprite, new ConstantXVelocityPhysicsManager(0))
        {
            SpeedControlledDrawSpeed = true;
            this.hitboxGetter = hitboxGetter;
            this.textureGetter = textureGetter;         
        }    

        public virtual void SpecialMove()
        {
            this.BossConditionState.SpecialPower();
        }

        public void ChangeDirection()
        {
            PhysicsManager.ChangeDirection();
            this.BossMovementState.ChangeDirection();
        }

        public void Move()
        {

            // The speed sign comes from the facing before the state changes: facing right gives
            // +STANDARD_SPEED and facing left gives -STANDARD_SPEED.
            PhysicsManager = this.BossMovementState.IsLookingRight() ? new ConstantXVelocityPhysicsManager(BossUtility.BossPhysics.STANDARD_SPEED) :
                new ConstantXVelocityPhysicsManager(-BossUtility.BossPhysics.STANDARD_SPEED);

            this.BossMovementState.Move();
        }

        public void Halt()
        {
            PhysicsManager = new ConstantXVelocityPhysicsManager(0);
            this.BossMovementState.Halt();
        }

        public virtual void GetHurt()
        {
            this.BossConditionState.GetHurt();
        }

        public void UpdateSprite()
        {
            // The lookup keys are the states' names, e.g. "Alive" with "LeftHalt" for a freshly
            // built GoblinKing.
            Sprite.ChangeTextureManager(textureGetter(this.BossConditionState.ToString(), this.BossMovementState.ToString()));
        }

        public void UpdateHitbox()
        {
            Size = hitboxGetter(this.BossConditionState.ToString(), this.BossMovementState.ToString());
        }

        public override void Update(GameTime gameTime)
        {
            // An off-screen boss is frozen: neither its states nor its physics advance until its
            // hitbox enters the camera viewport.
            if (Game1.Instance.Level.Camera.IsInViewport(Hitbox))
            {
                conditionState.Update(gameTime);
                movementState.Update(gameTime);
                base.Update(gameTime);
            }
        }

        protected void UpdateSpriteAndHitboxIfAble()
        {
            // The refresh is skipped until both states exist, since each lookup needs both names.
            if (this.BossConditionState != null && this.BossMovementState != null)
            {
                UpdateSprite();
                UpdateHitbox();
            }
        }
    }

    class GoblinKing : Boss
    {
        private Point obstacleLocation = new Point(BossUtility.BossData.OBSTACLE_X_LOCATION, BossUtility.BossData.OBSTACLE_Y_LOCATION);

        public GoblinKing(ISprite sprite, Point position) : base(sprite, position, BossManagerFactory.Instance.GetGoblinKingHitboxSize,
            BossManagerFactory.Instance.GetGoblinKingTexture)
        {
            new Commands.SpecialCommand.SummonObstacle(obstacleLocation).Execute();
            // Movement is set first, so no refresh happens yet; it runs when the condition state
            // is assigned on the next line.
            this.BossMovementState = new BossMovementState.BossHaltedLeft(this);
            this.BossConditionState = new GoblinKingAlive(this);
        }

        public override void GetHurt()
        {
            base.GetHurt();
            // This runs after the condition state has switched, and the null manager stops the
            // hurt boss from moving.
            PhysicsManager = new NullPhysicsManager();
        }
    }
}
