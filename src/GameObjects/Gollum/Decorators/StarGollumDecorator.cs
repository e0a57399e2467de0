/*
 * Wraps a Gollum for a timed powered-up phase: it stands in for the Gollum in the level, forwards
 * the IGollum actions and most properties to the wrapped object, and draws its sprite tinted with
 * a cycling color. Each Update runs the wrapped Gollum's own update and then copies the
 * decorator's Position onto it. Once the timer, which starts at RING_TIME seconds, drops below
 * zero, the decorator unregisters itself. It then puts the wrapped Gollum back into its player's
 * slot and the level's object registration, and switches the background music back.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Gollum.Decorators
{
    class StarGollumDecorator : BoundedGenericGameObject, IGollum
    {
        /// <summary>
        /// The wrapped object; the decorator shares its PhysicsManager and Sprite.
        /// </summary>
        readonly Gollum gollum;
        private int colorIndex;
        /// <summary>
        /// Tint palette stepped through one entry per Update, so the drawn sprite flickers across
        /// all five colors and wraps from index 4 back to 0.
        /// </summary>
        private readonly Color[] colors = new Color[] { Color.Magenta, Color.Aqua, Color.Black, Color.Transparent, Color.Green };

        public bool CanJump
        {
            get => gollum.CanJump;
            set => gollum.CanJump = value;
        }
        public bool IsGrounded
        {
            get => gollum.IsGrounded;
            set => gollum.IsGrounded = value;
        }
        public IGollumConditionState ConditionState
        {
            get => gollum.ConditionState;
            set => gollum.ConditionState = value;
        }
        public IGollumMovementState MovementState
        {
            get => gollum.MovementState;
            set => gollum.MovementState = value;
        }
        /// <summary>
        /// Kept on the decorator itself, not forwarded, so it reads false unless set on the
        /// decorator.
        /// </summary>
        public bool IsDowngrading { get; set; }
        public PlayerIndex PlayerIndex => gollum.PlayerIndex;
        public int KillStreak
        {
            get => gollum.KillStreak;
            set => gollum.KillStreak = value;
        }
        private float timer = GollumSettings.RING_TIME;


        public StarGollumDecorator(Gollum gollum) : base(gollum.Position, gollum.Hitbox.Size)
        {
            IsDowngrading = false;
            this.gollum = gollum;
            Sprite = gollum.Sprite;
            colorIndex = 0;
            PhysicsManager = gollum.PhysicsManager;
            AudioManager.Instance.PlayBackground("starman");
        }

        public override void Update(GameTime gameTime)
        {
            gollum.Update(gameTime);
            // The decorator's Position is written onto the wrapped Gollum after its update, so the
            // two stay at the same spot.
            gollum.Position = Position;
            Sprite = gollum.Sprite;
            colorIndex = (colorIndex + 1) % (colors.Length);

            // Checked before the decrement below, so the swap back happens on the first Update
            // after the timer has gone negative.
            if (timer < 0)
            {
                Game1.Instance.Level.GameObjectManager.Unregister(this);
                Game1.Instance.Players[gollum.PlayerIndex].Gollum = gollum;
                Game1.Instance.Level.GameObjectManager.Register(gollum);
                gollum.PhysicsManager.ConnectIRigidBody(gollum);
                AudioManager.Instance.PlayBackground("maintheme");
            }
            timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Sprite.Draw(spriteBatch, Hitbox, colors[colorIndex]);

        }

        public static void BeDead() { }

        public static void Die() { }

        public void Crouch() => gollum.Crouch();
        public void Halt() => gollum.Halt();
        public void Jump() => gollum.Jump();
        public void RunLeft() => gollum.RunLeft();
        public void RunRight() => gollum.RunRight();
        public void Upgrade() => gollum.Upgrade();
        public void Shoot() => gollum.Shoot();
        public void Downgrade() => gollum.Downgrade();
        public void Sprint() => gollum.Sprint();

        public void Bounce() => gollum.Bounce();

        public void GroundMe() => gollum.GroundMe();

        public void SetYVelocityZero() => gollum.SetYVelocityZero();

        public void StrollRight() => gollum.StrollRight();
        public void Reset() => gollum.Reset();
        public void Possess() => gollum.Possess();

        public void InstaKill() => gollum.InstaKill();

        public int GetYVelocity() => gollum.GetYVelocity();
    }
}
