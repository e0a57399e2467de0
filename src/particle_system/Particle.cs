using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.ParticleSystem
{
    /// <summary>
    /// A single particle that drifts at a constant velocity (in pixels per second) and is drawn centred on its position, in its colour
    /// </summary>
    internal class Particle : IParticle
    {
        private readonly ISprite sprite;

        private Vector2 velocity;

        private Color color;

        public Vector2 Position { get; set; }

        public Particle(ITextureManager texture, Vector2 position)
        {
            this.sprite = new CenterAlignedSprite(texture);
            this.Position = position;
            this.velocity = Vector2.Zero;
            this.color = Color.White;
        }

        public void SetVelocity(float x, float y)
        {
            this.velocity = new Vector2(x, y);
        }

        public void ChangeColor(Color color)
        {
            this.color = color;
        }

        public void Update(GameTime gameTime)
        {
            this.Position += this.velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            this.sprite.Draw(spriteBatch, new Rectangle(this.Position.ToPoint(), Point.Zero), this.color);
        }
    }
}
