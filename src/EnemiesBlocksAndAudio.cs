/*
 * Enemies carry two swappable state objects, a condition state and a movement state, and every
 * assignment through the EnemyConditionState or EnemyMovementState setter re-reads the sprite
 * texture and hitbox size from delegates keyed by both states' ToString names. State constructors
 * act on the enemy as soon as they are built (stop it, set its speed, flip it, schedule its
 * removal), and transitions happen by a state assigning a new state object back through the
 * enemy's property. Blocks bump upward within fixed vertical bounds and use timed callbacks either
 * to swap themselves for a used block or to break into mini blocks. The audio singleton plays
 * effects and songs from name-keyed dictionaries linked in from outside, choosing a "hurry" song
 * variant while the level is in hurry mode.
 */
namespace HuntForTheOneRing.GameObjects.Enemies {
    /// <summary>
    /// Enemy moving at a constant velocity fixed at construction; it keeps updating off screen, can
    /// remove itself after an optional time, and carries its own light.
    /// </summary>
    class Ghost : Enemy {
        /// <summary>
        /// Direction comes from the sign of velocity.X: a positive value faces right, and zero or
        /// negative faces left. An attacking ghost starts Alive; otherwise it starts Flipped, which
        /// schedules its removal after DESPAWN_TIMER. Ghost overrides MoveNormally and Flipped as
        /// empty, so neither start state replaces the ConstantVelocityPhysicsManager given here.
        /// </summary>
        public Ghost(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Vector2 velocity, bool attacking, double? despawnTime = null) : base(sprite, position, new HitboxGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetGhostHitboxSize), new TextureGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetGhostTexture), new HuntForTheOneRing.Physics.ConstantVelocityPhysicsManager(velocity)) {
            if (velocity.X > 0f) {
                this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingRight(this);
            } else {
                this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingLeft(this);
            }
            if (attacking) {
                this.EnemyConditionState = new HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState.AliveState(this);
            } else {
                this.EnemyConditionState = new HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState.FlippedState(this);
            }
            if (despawnTime.HasValue) {
                // Removal is scheduled only when a despawn time is given; otherwise the ghost
                // stays registered until something else removes it.
                Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(this, despawnTime.Value);
            }
            // The light follows Position through a lambda and is sized from Hitbox. That size is
            // correct at this point because setting EnemyConditionState above already refreshed
            // the hitbox once both states existed.
            HuntForTheOneRing.Interfaces.ILightSource light = new HuntForTheOneRing.Lights.FollowingLightSource(new HuntForTheOneRing.Lights.PositionGetter(() => Position), EnemyUtility.Ghosts.LIGHT_SIZE_MULTIPLIER * Hitbox.Size.ToVector2(), EnemyUtility.Ghosts.LIGHT_STRENGTH);
            Game1.Instance.Level.LightSourceManager.Register(light);
            // The light is unregistered after despawnTime, or after a value of 1 when no despawn
            // time was given.
            Game1.Instance.Level.LightSourceManager.UnregisterAfterTime(light, despawnTime ?? 1d);
            SpeedControlledDrawSpeed = false;
            // With visibility not required, Enemy.Update runs the states and physics even while
            // the ghost is off screen.
            RequireVisibilityToMove = false;
            UpdateHitbox();
            UpdateSprite();
        }
    
    
        /// <summary>
        /// Position bounds are reset every frame before the shared enemy update moves the ghost.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            ResetPositionBounds();
            base.Update(gameTime);
        }
        /// <summary>
        /// These empty overrides make the ghost ignore shots, stomps, flips, turn-arounds, speed
        /// resets, forced positions and bottom bounds, so only its constant velocity moves it.
        /// </summary>
        public override void Shot() {
        }
        public override void Die() {
        }
        public override void Flipped() {
        }
        public override void ChangeDirection() {
        }
        public override void MoveNormally() {
        }
        public override void ForcePosition(Microsoft.Xna.Framework.Vector2 newPosition) {
        }
        public override void BoundBottom(float bound) {
        }
    }
    /// <summary>
    /// Orc that, when stomped or shot, first takes the normal orc reaction and then registers a
    /// rising ghost at its position rounded to a Point.
    /// </summary>
    class GhostSpawningOrc : Orc {
        public GhostSpawningOrc(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position) : base(sprite, position) {
        }
    
        public override void Die() {
            base.Die();
            // Each call registers a new ghost, so every stomp or shot that reaches this override
            // spawns one.
            Game1.Instance.Level.GameObjectManager.Register(HuntForTheOneRing.Factories.EnemyFactory.Instance.CreateRisingGhost(Position.ToPoint()));
        }
        public override void Shot() {
            // The ghost is spawned even when the current condition state ignores the shot, for
            // example an orc that is already stomped.
            base.Shot();
            Game1.Instance.Level.GameObjectManager.Register(HuntForTheOneRing.Factories.EnemyFactory.Instance.CreateRisingGhost(Position.ToPoint()));
        }
    }
    /// <summary>
    /// Goblin that keeps turning to face player one's Gollum while it is on screen and far enough
    /// away, until it has been kicked once.
    /// </summary>
    class SmartGoblin : Goblin {
        /// <summary>
        /// Set by either kick and never cleared, because the field is private and only ever
        /// assigned true, so direction tracking stops for good after the first kick.
        /// </summary>
        private bool isSpun;

        public SmartGoblin(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position) : base(sprite, position) {
        }
    
    
        public override void HitLeft() {
            isSpun = true;
            base.HitLeft();
        }
        public override void HitRight() {
            isSpun = true;
            base.HitRight();
        }
        /// <summary>
        /// The base update runs first, so the goblin has already moved this frame before it turns.
        /// Example: Gollum at x=100 and the goblin at x=300 moving right (velocity.X &gt; 0) gives
        /// a turn through ChangeDirection, as long as the 200 gap exceeds SMART_DISTANCE. A
        /// velocity of exactly zero matches neither branch.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            base.Update(gameTime);
            if (!isSpun && Game1.Instance.Level.Camera.IsInViewport(Hitbox) && DistanceLimiter()) {
                HuntForTheOneRing.Interfaces.IGollum gollum = Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum;
                if (gollum.Position.X < Position.X && PhysicsManager.Velocity.X > 0f) {
                    ChangeDirection();
                }
                if (gollum.Position.X > Position.X && PhysicsManager.Velocity.X < 0f) {
                    ChangeDirection();
                }
            }
        }
        /// <summary>
        /// True only when the horizontal gap is strictly greater than SMART_DISTANCE on either
        /// side, so the goblin stops turning once Gollum comes within that range.
        /// </summary>
        private bool DistanceLimiter() {
            HuntForTheOneRing.Interfaces.IGollum gollum = Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum;
            return gollum.Position.X - Position.X > EnemyUtility.EnemyData.SMART_DISTANCE || Position.X - gollum.Position.X > EnemyUtility.EnemyData.SMART_DISTANCE;
        }
    }
    /// <summary>
    /// Shared base for enemies. Subclasses must assign both state properties in their constructors,
    /// because Update calls into both states without a null check.
    /// </summary>
    abstract class Enemy : SpeedControlledGenericGameObject, HuntForTheOneRing.Interfaces.IEnemy {
        /// <summary>
        /// When true, Update does nothing while the hitbox is outside the camera viewport, which
        /// freezes both state timers and physics.
        /// </summary>
        protected bool RequireVisibilityToMove;
        /// <summary>
        /// Both delegates receive the condition name and the movement name, for example "Alive" and
        /// "LeftMoving", and return the hitbox size and the texture manager for that pair.
        /// </summary>
        private readonly HitboxGetter hitboxGetter;
        private readonly TextureGetter textureGetter;
        private HuntForTheOneRing.Interfaces.IEnemyMovementState movementState;
        private HuntForTheOneRing.Interfaces.IEnemyConditionState conditionState;
        /// <summary>
        /// The setter is the only way states change. Each assignment refreshes the sprite and
        /// hitbox once both states are present.
        /// </summary>
        public HuntForTheOneRing.Interfaces.IEnemyConditionState EnemyConditionState {
            get {
                return conditionState;
            }
            set {
                conditionState = value;
                UpdateSpriteAndHitboxIfAble();
            }
        }
        public HuntForTheOneRing.Interfaces.IEnemyMovementState EnemyMovementState {
            get {
                return movementState;
            }
            set {
                movementState = value;
                UpdateSpriteAndHitboxIfAble();
            }
        }
        /// <summary>
        /// Negative-Y force, in the same direction Block uses for its bump, applied when the enemy
        /// is flipped.
        /// </summary>
        private readonly Microsoft.Xna.Framework.Vector2 BUMP_STRENGTH = new Microsoft.Xna.Framework.Vector2(0f, -EnemyUtility.EnemyPhysics.Y_BUMP_VALUE);
    
        /// <summary>
        /// No states are set here; each subclass constructor sets them.
        /// </summary>
        protected Enemy(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, HitboxGetter hitboxGetter, TextureGetter textureGetter, HuntForTheOneRing.Physics.PhysicsManager physicsManager) : base(position.ToVector2(), sprite, physicsManager) {
            SpeedControlledDrawSpeed = true;
            this.hitboxGetter = hitboxGetter;
            this.textureGetter = textureGetter;
            RequireVisibilityToMove = true;
        }
        /// <summary>
        /// Default physics moves left at standard speed, which matches the EnemyMovingLeft start
        /// state used by Goblin and Orc.
        /// </summary>
        protected Enemy(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, HitboxGetter hitboxGetter, TextureGetter textureGetter) : this(sprite, position, hitboxGetter, textureGetter, new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(-EnemyUtility.EnemyPhysics.STANDARD_SPEED)) {
        }
        /// <summary>
        /// Stomping is delegated to the current condition state, which decides whether a transition
        /// happens; states that don't override GetStomped ignore it.
        /// </summary>
        public virtual void Die() {
            this.EnemyConditionState.GetStomped();
        }
        public virtual void Shot() {
            this.EnemyConditionState.GetFlipped();
        }
        public virtual void HitLeft() {
        }
        public virtual void HitRight() {
        }
        /// <summary>
        /// The movement state and the physics velocity are flipped together so that the facing
        /// sprite and the actual motion stay in step.
        /// </summary>
        public virtual void ChangeDirection() {
            this.EnemyMovementState.TurnAround();
            PhysicsManager.ChangeDirection();
        }
        /// <summary>
        /// Replaces the physics manager with a fixed X velocity whose sign follows the current
        /// movement state: FAST_SPEED when facing right, -FAST_SPEED when facing left.
        /// </summary>
        public void MoveFast() {
            PhysicsManager = this.EnemyMovementState.IsMovingRight() ? new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(EnemyUtility.EnemyPhysics.FAST_SPEED) : new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(-EnemyUtility.EnemyPhysics.FAST_SPEED);
        }
        /// <summary>
        /// Same rule as MoveFast at STANDARD_SPEED. AliveState calls this on entry, so returning to
        /// life restores normal speed in the current facing.
        /// </summary>
        public virtual void MoveNormally() {
            PhysicsManager = this.EnemyMovementState.IsMovingRight() ? new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(EnemyUtility.EnemyPhysics.STANDARD_SPEED) : new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(-EnemyUtility.EnemyPhysics.STANDARD_SPEED);
        }
        public void Stop() {
            PhysicsManager = new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(0f);
        }
        /// <summary>
        /// FLIPPED_SPEED is used as given, with no sign taken from the facing, and the upward bump
        /// is then applied to the new manager.
        /// </summary>
        public virtual void Flipped() {
            PhysicsManager = new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(EnemyUtility.EnemyPhysics.FLIPPED_SPEED);
            PhysicsManager.ApplyForce(BUMP_STRENGTH);
        }
        /// <summary>
        /// Calling this before both states are set throws, because ToString is called on each
        /// state.
        /// </summary>
        public  void UpdateSprite() {
            Sprite.ChangeTextureManager(textureGetter(this.EnemyConditionState.ToString(), this.EnemyMovementState.ToString()));
        }
        public  void UpdateHitbox() {
            Size = hitboxGetter(this.EnemyConditionState.ToString(), this.EnemyMovementState.ToString());
        }
        public  void Launch() {
            PhysicsManager.ApplyForce(new Microsoft.Xna.Framework.Vector2(0f, EnemyUtility.LAUNCH_SPEED));
        }
        /// <summary>
        /// Condition state, then movement state, then physics run in that order, so a state change
        /// made by a timer this frame takes effect before the move.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            if (!RequireVisibilityToMove || Game1.Instance.Level.Camera.IsInViewport(Hitbox)) {
                conditionState.Update(gameTime);
                movementState.Update(gameTime);
                base.Update(gameTime);
            }
        }
        /// <summary>
        /// Guards the refresh during construction, when only one state has been assigned so far.
        /// </summary>
        protected void UpdateSpriteAndHitboxIfAble() {
            if (this.EnemyConditionState != null && this.EnemyMovementState != null) {
                UpdateSprite();
                UpdateHitbox();
            }
        }
    }
    /// <summary>
    /// Starts alive and facing left. Kicks score points and can turn a stomped goblin into a
    /// spinning one.
    /// </summary>
    class Goblin : Enemy {
        public int KillCount {get;set;}

        public Goblin(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position) : base(sprite, position, new HitboxGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetGoblinHitboxSize), new TextureGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetGoblinTexture)) {
            this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingLeft(this);
            this.EnemyConditionState = new HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState.AliveGoblin(this);
            KillCount = 0;
        }
    
    
        /// <summary>
        /// A kick on the left side sends the goblin right. The movement state is set before BeSpun
        /// so that SpinningGoblin's MoveFast reads the new direction. Only StompedGoblin acts on
        /// BeSpun, so kicking a live or already spinning goblin still scores and turns it without
        /// changing its condition.
        /// </summary>
        public override void HitLeft() {
            HuntForTheOneRing.Audio.AudioManager.Instance.PlayBark(HuntForTheOneRing.Audio.GameSounds.Barks.KICK);
            new HuntForTheOneRing.Commands.IncreasePlayerScore(EnemyUtility.EnemyScore.GOBLIN_SCORE, Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One]).Execute();
            this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingRight(this);
            this.EnemyConditionState.BeSpun();
        }
        public override void HitRight() {
            HuntForTheOneRing.Audio.AudioManager.Instance.PlayBark(HuntForTheOneRing.Audio.GameSounds.Barks.KICK);
            new HuntForTheOneRing.Commands.IncreasePlayerScore(EnemyUtility.EnemyScore.GOBLIN_SCORE, Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One]).Execute();
            this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingLeft(this);
            this.EnemyConditionState.BeSpun();
        }
    }
    /// <summary>
    /// Starts alive and facing left. Stomping it leads to StompedOrc, which removes it after a
    /// delay.
    /// </summary>
    class Orc : Enemy {
        public Orc(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position) : base(sprite, position, new HitboxGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetOrcHitboxSize), new TextureGetter(HuntForTheOneRing.Factories.EnemyManagerFactory.Instance.GetOrcTexture)) {
            this.EnemyMovementState = new HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState.EnemyMovingLeft(this);
            this.EnemyConditionState = new HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState.AliveOrc(this);
            UpdateHitbox();
            UpdateSprite();
        }
    
    }
}
namespace HuntForTheOneRing.GameObjects.Enemies.EnemyMovementState {
    /// <summary>
    /// Facing-left state. TurnAround assigns a new right-facing state through the enemy's setter,
    /// which also refreshes the sprite and hitbox.
    /// </summary>
    class EnemyMovingLeft : EnemyMovementState {
        public EnemyMovingLeft(Enemy enemy) : base(enemy, EnemyMovementState.EnemyMoveState.LeftMoving) {
        }
    
        public override void TurnAround() {
            this.Enemy.EnemyMovementState = new EnemyMovingRight(this.Enemy);
        }
        public override bool IsMovingLeft() {
            return true;
        }
    }
    class EnemyMovingRight : EnemyMovementState {
        public EnemyMovingRight(Enemy enemy) : base(enemy, EnemyMovementState.EnemyMoveState.RightMoving) {
        }
    
        public override void TurnAround() {
            this.Enemy.EnemyMovementState = new EnemyMovingLeft(this.Enemy);
        }
        public override bool IsMovingRight() {
            return true;
        }
    }
    /// <summary>
    /// Movement state base. The update does nothing, and ToString returns the enum name
    /// ("LeftMoving" or "RightMoving") used as a key for texture and hitbox lookups.
    /// </summary>
    abstract class EnemyMovementState : HuntForTheOneRing.Interfaces.IEnemyMovementState {
        protected Enemy Enemy;
        protected EnemyMovementState.EnemyMoveState Movement {get;}
    
        protected EnemyMovementState(Enemy enemy, EnemyMovementState.EnemyMoveState state) {
            this.Enemy = enemy;
            Movement = state;
        }
        public virtual void TurnAround() {
        }
    
        public virtual bool IsMovingRight() {
            return false;
        }
        public virtual bool IsMovingLeft() {
            return false;
        }
        public void Update(Microsoft.Xna.Framework.GameTime gameTime) {
        }
    
        public override string ToString() {
            return Movement.ToString();
        }

        /// <summary>
        /// Member names are lookup keys, so renaming one changes which texture and hitbox are
        /// found.
        /// </summary>
        protected enum EnemyMoveState {
            LeftMoving,
            RightMoving
        }
    }
}
namespace HuntForTheOneRing.GameObjects.Enemies.EnemyConditionState {
    /// <summary>
    /// Stops the enemy on entry. Only a shot leaves this state, moving it to Flipped.
    /// </summary>
    class ObstacleState : EnemyConditionState {
        public ObstacleState(Enemy enemy) : base(enemy, EnemyConditionState.EnemyCondStates.Obstacle) {
            this.Enemy.Stop();
        }
    
    
        public override void GetFlipped() {
            this.Enemy.EnemyConditionState = new FlippedState(this.Enemy);
        }
    }
    class AliveState : EnemyConditionState {
        /// <summary>
        /// Entering Alive resets the enemy to standard speed in its current facing, for example
        /// when a stomped goblin revives.
        /// </summary>
        public AliveState(Enemy enemy) : base(enemy, EnemyConditionState.EnemyCondStates.Alive) {
            this.Enemy.MoveNormally();
        }
    
        public override void GetStomped() {
            this.Enemy.EnemyConditionState = new StompedState(this.Enemy);
        }
        public override void GetFlipped() {
            this.Enemy.EnemyConditionState = new FlippedState(this.Enemy);
        }
    }
    /// <summary>
    /// Terminal state: it schedules removal after DESPAWN_TIMER and applies the flipped speed and
    /// bump, and it overrides no transition, so stomps, shots and kicks are ignored afterward.
    /// </summary>
    class FlippedState : EnemyConditionState {
        public FlippedState(Enemy enemy) : base(enemy, EnemyConditionState.EnemyCondStates.Flipped) {
            Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(enemy, EnemyUtility.EnemyTimer.DESPAWN_TIMER);
            this.Enemy.Flipped();
        }
    
    }
    /// <summary>
    /// Alive goblin: a stomp leads to the recoverable StompedGoblin rather than the plain stomped
    /// state.
    /// </summary>
    class AliveGoblin : AliveState {
        public AliveGoblin(Enemy enemy) : base(enemy) {
        }
    
        public override void GetStomped() {
            this.Enemy.EnemyConditionState = new StompedGoblin(this.Enemy);
        }
    }
    /// <summary>
    /// Every transition defaults to doing nothing, so an event a state doesn't override is silently
    /// ignored.
    /// </summary>
    abstract class EnemyConditionState : HuntForTheOneRing.Interfaces.IEnemyConditionState {
        protected Enemy Enemy;
        protected EnemyConditionState.EnemyCondStates Condition {get;}
    
        protected EnemyConditionState(Enemy enemy, EnemyConditionState.EnemyCondStates state) {
            this.Enemy = enemy;
            Condition = state;
        }
        public virtual void GetStomped() {
        }
        public virtual void GetFlipped() {
        }
        public virtual void TurnAlive() {
        }
        public virtual void BeSpun() {
        }
        public virtual void Update(Microsoft.Xna.Framework.GameTime gameTime) {
        }
    
        public override string ToString() {
            return Condition.ToString();
        }

        /// <summary>
        /// Member names are lookup keys for texture and hitbox, as with the movement enum.
        /// </summary>
        protected enum EnemyCondStates {
            Alive,
            Stomped,
            Flipped,
            Spinning,
            Obstacle
        }
    }
    /// <summary>
    /// Alive orc: a stomp leads to StompedOrc, which schedules the orc's removal.
    /// </summary>
    class AliveOrc : AliveState {
        public AliveOrc(Enemy enemy) : base(enemy) {
        }
    
        public override void GetStomped() {
            this.Enemy.EnemyConditionState = new StompedOrc(this.Enemy);
        }
    }
    /// <summary>
    /// Moves fast on entry. A stomp is ignored here, and only a shot ends the spin by flipping the
    /// goblin.
    /// </summary>
    class SpinningGoblin : EnemyConditionState {
        public SpinningGoblin(Enemy enemy) : base(enemy, EnemyConditionState.EnemyCondStates.Spinning) {
            this.Enemy.MoveFast();
        }
    
        public override void GetFlipped() {
            this.Enemy.EnemyConditionState = new FlippedState(this.Enemy);
        }
    }
    /// <summary>
    /// Stopped goblin that revives after RESPAWN_TIMER unless it is kicked into a spin or shot
    /// first.
    /// </summary>
    class StompedGoblin : StompedState {
        /// <summary>
        /// Counts seconds from ElapsedGameTime, and only on frames when Update runs, which by
        /// default means only while the goblin is visible.
        /// </summary>
        private float timeSinceDead;

        public StompedGoblin(Enemy enemy) : base(enemy) {
            timeSinceDead = 0f;
        }
    
        public override void TurnAlive() {
            this.Enemy.EnemyConditionState = new AliveGoblin(this.Enemy);
        }
        public override void BeSpun() {
            this.Enemy.EnemyConditionState = new SpinningGoblin(this.Enemy);
        }
        public override void GetFlipped() {
            this.Enemy.EnemyConditionState = new FlippedState(this.Enemy);
        }
        /// <summary>
        /// The comparison is strictly greater. At 60 frames per second each call adds about 0.0167,
        /// so the goblin revives on the first frame after the total passes RESPAWN_TIMER.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            timeSinceDead += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (timeSinceDead > EnemyUtility.EnemyTimer.RESPAWN_TIMER) {
                TurnAlive();
            }
        }
    }
    /// <summary>
    /// Stopped orc that schedules its own removal after DESPAWN_TIMER. No transition is overridden,
    /// so it cannot be revived, spun or flipped.
    /// </summary>
    class StompedOrc : StompedState {
        public StompedOrc(Enemy enemy) : base(enemy) {
            Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(enemy, EnemyUtility.EnemyTimer.DESPAWN_TIMER);
        }
    
    }
    /// <summary>
    /// Plain stomped state: it stops the enemy on entry and ignores every later event.
    /// </summary>
    class StompedState : EnemyConditionState {
        public StompedState(Enemy enemy) : base(enemy, EnemyConditionState.EnemyCondStates.Stomped) {
            this.Enemy.Stop();
        }
    
    }
}
namespace HuntForTheOneRing.GameObjects.Blocks {
    /// <summary>
    /// Base for blocks. A block rests at its starting Y, can rise by at most Y_BOUND_OFFSET when
    /// bumped, and cannot fall.
    /// </summary>
    abstract class Block : BoundedGenericGameObject, HuntForTheOneRing.Interfaces.IBlock {
        /// <summary>
        /// Separate from Hit so that the default Activate runs only once, even after a subclass
        /// resets Hit.
        /// </summary>
        private bool activated;
        public bool Hit {get;set;}
        protected readonly Microsoft.Xna.Framework.Vector2 BUMP_STRENGTH = new Microsoft.Xna.Framework.Vector2(0f, -BlockUtility.BlockPhysics.BUMP_VALUE);
    
        protected Block(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize, HuntForTheOneRing.Physics.IPhysicsManager physicsManager) : base(position.ToVector2(), hitboxSize, sprite, physicsManager) {
            CanFall = false;
            Hit = activated = false;
            // The bottom bound at the starting Y keeps the block from sinking below its rest
            // position after a bump.
            BottomPositionBound = position.Y;
            PhysicsManager.SetYVelocityToZero();
            // Example: a block at y=200 gets a top bound of 200 minus Y_BOUND_OFFSET, which caps
            // how high a bump lifts it.
            BoundTop(position.Y - BlockUtility.BlockPhysics.Y_BOUND_OFFSET);
        }
        public virtual void Bump() {
        }
        /// <summary>
        /// The first call bumps the block and schedules its replacement by a used block after
        /// TRANSFORM_TIMER. Later calls do nothing.
        /// </summary>
        public virtual void Activate() {
            if (!activated) {
                activated = true;
                PhysicsManager.ApplyForce(BUMP_STRENGTH);
                Hit = true;
                TimeHelper.Instance.DoActionAfterTime(TransformToUsedBlock, BlockUtility.BlockTimer.TRANSFORM_TIMER);
            }
        }
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            base.Update(gameTime);
            // Once the top edge reaches the upper bound, the vertical velocity is zeroed so the
            // block stops rising there.
            if (TopPositionBound >= Hitbox.Top) {
                PhysicsManager.SetYVelocityToZero();
            }
        }
        /// <summary>
        /// The used block is registered at the same position before this block is unregistered.
        /// </summary>
        protected void TransformToUsedBlock() {
            HuntForTheOneRing.Interfaces.IBlock usedBlock = HuntForTheOneRing.Factories.BlockFactory.Instance.CreateUsedBlock(Position.ToPoint());
            Game1.Instance.Level.GameObjectManager.Register(usedBlock);
            Game1.Instance.Level.GameObjectManager.Unregister(this);
        }
    }
    /// <summary>
    /// Brick that a bump only jolts, while Activate breaks it into mini blocks.
    /// </summary>
    class BrickBlock : Block {
        public BrickBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.BrickBlockPhysicsManager()) {
        }
    
        /// <summary>
        /// Hit is set and never cleared on this path, so the break is scheduled once. An Activate
        /// that arrives while a bump is still pending (Hit true) is ignored.
        /// </summary>
        public override void Activate() {
            if (!Hit) {
                HuntForTheOneRing.Audio.AudioManager.Instance.PlayBark(HuntForTheOneRing.Audio.GameSounds.Barks.BREAK_BLOCK);
                Hit = true;
                PhysicsManager.ApplyForce(BUMP_STRENGTH);
                TimeHelper.Instance.DoActionAfterTime(Break, 0.2);
            }
        }
        /// <summary>
        /// Jolts the block and re-enables bumping after HIT_TIMER.
        /// </summary>
        public override void Bump() {
            if (!Hit) {
                PhysicsManager.ApplyForce(BUMP_STRENGTH);
                Hit = true;
                TimeHelper.Instance.DoActionAfterTime(() => { Hit = false; }, BlockUtility.BlockTimer.HIT_TIMER);
            }
        }
        /// <summary>
        /// Spawns the mini blocks, removes this brick, and then adds 50 to player one's score.
        /// </summary>
        private void Break() {
            new HuntForTheOneRing.Commands.SpawnMiniBlock(this).Execute();
            Game1.Instance.Level.GameObjectManager.Unregister(this);
            new HuntForTheOneRing.Commands.IncreasePlayerScore(50, Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One], false).Execute();
        }
    }
    /// <summary>
    /// Uses Block's default Activate: one bump, then replacement by a used block.
    /// </summary>
    class FishQuestionBlock : Block {
        public FishQuestionBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.BrickBlockPhysicsManager()) {
        }
    
    }
    /// <summary>
    /// Derives from LevelArt instead of Block, so none of the Block behavior above applies to it.
    /// </summary>
    class FakeFloorBlock : HuntForTheOneRing.Sprites.BackgroundSprites.LevelArt {
        public FakeFloorBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point size) : base(sprite, position, size) {
        }
    
    }
    class FishBrickBlock : Block {
        /// <summary>
        /// Private field of this class, independent of Block's own flag, since Activate is fully
        /// overridden here.
        /// </summary>
        private bool activated;
        private float timeSinceActivated;

        public FishBrickBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.BrickBlockPhysicsManager()) {
            activated = false;
        }
    
        /// <summary>
        /// The first call starts the timer. A later call made after
        /// FISH_BRICK_BLOCK_ACTIVE_DURATION turns the block into a used block. Every call also
        /// bumps the block if it is not already mid-bump. Example: hits at 0 seconds and at 1
        /// second with a duration of 2 only bump; a hit at 3 seconds also transforms it.
        /// </summary>
        public override void Activate() {
            if (!activated) {
                activated = true;
                timeSinceActivated = 0f;
            } else if (timeSinceActivated > BlockUtility.BlockTimer.FISH_BRICK_BLOCK_ACTIVE_DURATION) {
                TransformToUsedBlock();
            }
            if (!Hit) {
                PhysicsManager.ApplyForce(BUMP_STRENGTH);
                Hit = true;
                TimeHelper.Instance.DoActionAfterTime(() => { Hit = false; }, BlockUtility.BlockTimer.HIT_TIMER);
            }
        }
        /// <summary>
        /// The timer only runs after the first activation and only advances while Update is called.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            base.Update(gameTime);
            if (activated) {
                timeSinceActivated += (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }
    }
    /// <summary>
    /// Static floor: null physics, and activation is ignored.
    /// </summary>
    class FloorBlock : Block {
        public FloorBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
        public override void Activate() {
        }
    }
    /// <summary>
    /// Mound block that also satisfies IPipe and keeps Block's default Activate.
    /// </summary>
    class GhoulMoundBlock : Block, HuntForTheOneRing.Interfaces.IPipe {
        public GhoulMoundBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
    }
    /// <summary>
    /// Debris piece: it moves sideways at the given speed, is kicked upward by a force of -30 with
    /// its X velocity bounded to 10, falls under gravity, and removes itself after DESPAWN_TIMER.
    /// </summary>
    class MiniBlock : Block {
        public MiniBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize, float speed) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.ConstantXVelocityPhysicsManager(speed)) {
            Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(this, BlockUtility.BlockTimer.DESPAWN_TIMER);
            PhysicsManager.ApplyForce(new Microsoft.Xna.Framework.Vector2(0f, -30f));
            PhysicsManager.SetXVelocityBounds(10f);
            CanFall = true;
        }
    
    
    }
    class RationHiddenBlock : Block {
        public RationHiddenBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
        /// <summary>
        /// Replaced by a used block at once, with no bump and no delay.
        /// </summary>
        public override void Activate() {
            TransformToUsedBlock();
        }
    }
    /// <summary>
    /// Uses Block's default Activate: one bump, then a delayed swap to a used block.
    /// </summary>
    class RingBrickBlock : Block {
        public RingBrickBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.BrickBlockPhysicsManager()) {
        }
    
    }
    class HiddenBlock : Block {
        public HiddenBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
        /// <summary>
        /// Replaced by a used block at once, with no bump and no delay.
        /// </summary>
        public override void Activate() {
            TransformToUsedBlock();
        }
    }
    /// <summary>
    /// Uses Block's default Activate: one bump, then a delayed swap to a used block.
    /// </summary>
    class QuestionBlock : Block {
        public QuestionBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.BrickBlockPhysicsManager()) {
        }
    
    }
    class UnbreakableBlock : Block {
        public UnbreakableBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
        /// <summary>
        /// Activation is ignored, so the block never changes.
        /// </summary>
        public override void Activate() {
        }
    }
    class UsedBlock : Block {
        public UsedBlock(HuntForTheOneRing.Interfaces.ISprite sprite, Microsoft.Xna.Framework.Point position, Microsoft.Xna.Framework.Point hitboxSize) : base(sprite, position, hitboxSize, new HuntForTheOneRing.Physics.NullPhysicsManager()) {
        }
    
        /// <summary>
        /// Already used, so further activation does nothing.
        /// </summary>
        public override void Activate() {
        }
    }
}
namespace HuntForTheOneRing.Audio {
    /// <summary>
    /// Singleton that plays effects and songs by name. Both dictionaries start empty and must be
    /// linked before any sound is played.
    /// </summary>
    class AudioManager : HuntForTheOneRing.Interfaces.IAudioDrivenFactory, HuntForTheOneRing.Interfaces.IDataDrivenFactory {
        /// <summary>
        /// The instance is built when the class is first used, and the constructor then sets up
        /// MediaPlayer.
        /// </summary>
        private static readonly AudioManager instance = new AudioManager();
        /// <summary>
        /// Holds the resolved song name, which may include the hurry prefix, so that
        /// SwitchToHurryBackground can replay it.
        /// </summary>
        private string currentSong;
        private System.Collections.Generic.IDictionary<string, Microsoft.Xna.Framework.Audio.SoundEffect> soundEffects = new System.Collections.Generic.Dictionary<string, Microsoft.Xna.Framework.Audio.SoundEffect>();
        private System.Collections.Generic.IDictionary<string, Microsoft.Xna.Framework.Media.Song> songs = new System.Collections.Generic.Dictionary<string, Microsoft.Xna.Framework.Media.Song>();

        public static AudioManager Instance {get{
            return instance;
        }}

        public string[] AudioIDs {get{
            return GameSounds.GetAudioIds();
        }}
        public  string FactoryID {get{
            return "audiofactory";
        }}
    
        AudioManager() {
            // Songs loop until they are stopped or replaced, and song volume starts at
            // GameSounds.VOLUME.
            Microsoft.Xna.Framework.Media.MediaPlayer.IsRepeating = true;
            Microsoft.Xna.Framework.Media.MediaPlayer.Volume = GameSounds.VOLUME;
        }
        /// <summary>
        /// Looks the name up directly in the dictionary, so a name that was never linked fails
        /// instead of playing nothing. The effect plays at VOLUME with pitch and pan at 0.
        /// </summary>
        public  void PlayBark(string sound) {
            soundEffects[sound].Play(GameSounds.VOLUME, 0f, 0f);
        }
        /// <summary>
        /// In hurry mode the prefixed variant is used when it is linked. Example: "maintheme"
        /// becomes "hurrymaintheme". A song with no hurry variant plays under its own name.
        /// </summary>
        public  void PlayBackground(string song) {
            if (Game1.Instance.Level.HurryMode && songs.ContainsKey(GameSounds.Songs.HURRY_PREFIX + song)) {
                song = GameSounds.Songs.HURRY_PREFIX + song;
            }
            currentSong = song;
            Microsoft.Xna.Framework.Media.MediaPlayer.Play(songs[song]);
        }
        static public void ResumeBackground() {
            Microsoft.Xna.Framework.Media.MediaPlayer.Resume();
        }
        static public void PauseBackground() {
            Microsoft.Xna.Framework.Media.MediaPlayer.Pause();
        }
        static public void StopBackground() {
            Microsoft.Xna.Framework.Media.MediaPlayer.Stop();
        }
        /// <summary>
        /// Changes only the song volume. Effects keep reading GameSounds.VOLUME.
        /// </summary>
        static public void SetVolume(float volume) {
            Microsoft.Xna.Framework.Media.MediaPlayer.Volume = volume;
        }
        /// <summary>
        /// Stops the song first so the effect plays over silence.
        /// </summary>
        public  void StopAndBarkBackground(string sound) {
            StopBackground();
            PlayBark(sound);
        }
        /// <summary>
        /// Replays the current song through the hurry check. If "hurrymaintheme" is already
        /// playing, "hurryhurrymaintheme" is not linked, so the same song restarts.
        /// </summary>
        public  void SwitchToHurryBackground() {
            PlayBackground(currentSong);
        }
        /// <summary>
        /// Keeps the given dictionary itself rather than a copy, so later changes to it by the
        /// caller are seen here.
        /// </summary>
        public  void LinkSoundEffects(System.Collections.Generic.IDictionary<string, Microsoft.Xna.Framework.Audio.SoundEffect> soundEffectMappings) {
            soundEffects = soundEffectMappings;
        }
        public  void LinkSongs(System.Collections.Generic.IDictionary<string, Microsoft.Xna.Framework.Media.Song> songMappings) {
            songs = songMappings;
        }
    }
    /// <summary>
    /// Sound names and the default volume. GetAudioIds returns a new array of every effect and song
    /// name on each call.
    /// </summary>
    static class GameSounds {
        internal const float MAX_VOLUME = 0.2f;
        internal static string[] GetAudioIds() {
            return new string[] {
                Barks.BOWSER_FALL, Barks.BREAK_BLOCK, Barks.COLLECT_COIN, Barks.FLAGPOLE, Barks.GAME_OVER,
                Barks.JUMP_SMALL, Barks.KICK, Barks.DEATH, Barks.PIPE, Barks.STAGE_CLEAR, Barks.STOMP,
                Barks.VINE, Barks.WORLD_CLEAR, Barks.ONE_UP, Barks.TIME_WARNING, Barks.BOWSER_FIRE,
                Barks.BUMP, Barks.FIREBALL, Barks.FIREWORKS, Barks.JUMP_SUPER, Barks.PAUSE,
                Barks.POWER_UP, Barks.POWER_UP_APPEARS,
                Songs.NORMAL_BACKGROUND, Songs.HURRY_BACKGROUND, Songs.STARMAN, Songs.HURRY_STARMAN,
                Songs.UNDERWORLD, Songs.GHOST_ATTACK
            };
        }
    
        internal struct Barks {
            internal const string BOWSER_FALL = "bowserfall";
            internal const string BREAK_BLOCK = "breakblock";
            internal const string COLLECT_COIN = "collectcoin";
            internal const string FLAGPOLE = "flagpole";
            internal const string GAME_OVER = "gameover";
            internal const string JUMP_SMALL = "jumpsmall";
            internal const string KICK = "kick";
            internal const string DEATH = "death";
            internal const string PIPE = "pipe";
            internal const string STAGE_CLEAR = "stageclear";
            internal const string STOMP = "stomp";
            internal const string VINE = "vine";
            internal const string WORLD_CLEAR = "worldclear";
            internal const string ONE_UP = "oneup";
            internal const string TIME_WARNING = "timewarning";
            internal const string BOWSER_FIRE = "bowserfire";
            internal const string BUMP = "bump";
            internal const string FIREBALL = "fireball";
            internal const string FIREWORKS = "fireworks";
            internal const string JUMP_SUPER = "jumpsuper";
            internal const string PAUSE = "pause";
            internal const string POWER_UP = "powerup";
            internal const string POWER_UP_APPEARS = "powerupappears";
        }
    
        /// <summary>
        /// Each hurry name is HURRY_PREFIX followed by the base name ("hurry" + "starman" =
        /// "hurrystarman"), which is the pairing PlayBackground relies on.
        /// </summary>
        internal struct Songs {
            internal const string HURRY_PREFIX = "hurry";
            internal const string NORMAL_BACKGROUND = "maintheme";
            internal const string HURRY_BACKGROUND = "hurrymaintheme";
            internal const string STARMAN = "starman";
            internal const string HURRY_STARMAN = "hurrystarman";
            internal const string UNDERWORLD = "underworld";
            internal const string GHOST_ATTACK = "ghostattack";
        }

        /// <summary>
        /// Static and not constant, so it can change at run time. It sets the effect volume and the
        /// initial song volume.
        /// </summary>
        internal static float VOLUME = 0.1f;
    }
}
