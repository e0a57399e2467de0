using System;
using System.Collections.Generic;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.ParticleSystem
{
    /// <summary>
    /// Emits embers that rise from a campfire, drifting to the sides, and fade away
    /// </summary>
    internal class CampfireParticleEmitter : IParticleEmitter
    {
        /// <summary>
        /// The particle textures that an ember can have
        /// </summary>
        private static readonly string[] EMBER_TEXTURES = { "RedParticle", "BlueParticle", "WhiteParticle" };

        /// <summary>
        /// The time between two embers
        /// </summary>
        private const double EMIT_INTERVAL = 0.1;

        /// <summary>
        /// The time that an ember lives, fading all along
        /// </summary>
        private const double EMBER_LIFETIME = 1.5;

        /// <summary>
        /// The greatest horizontal distance from the campfire's centre that an ember is emitted at
        /// </summary>
        private const float EMIT_SPREAD = 6f;

        /// <summary>
        /// The slowest and the fastest that an ember rises, in pixels per second
        /// </summary>
        private const float MIN_RISE_SPEED = 20f;
        private const float MAX_RISE_SPEED = 40f;

        /// <summary>
        /// The fastest that an ember drifts to a side, in pixels per second
        /// </summary>
        private const float MAX_DRIFT_SPEED = 8f;

        private readonly PositionGetter positionGetter;

        private readonly Random random;

        /// <summary>
        /// The embers alive, with the time they have lived
        /// </summary>
        private readonly IDictionary<IParticle, double> embers;

        private double timeSinceLastEmit;

        public CampfireParticleEmitter(PositionGetter positionGetter)
        {
            this.positionGetter = positionGetter;
            this.random = new Random();
            this.embers = new Dictionary<IParticle, double>();
            this.timeSinceLastEmit = 0;
        }

        public void Update(GameTime gameTime)
        {
            double elapsed = gameTime.ElapsedGameTime.TotalSeconds;

            foreach (IParticle ember in new List<IParticle>(this.embers.Keys))
            {
                double age = this.embers[ember] + elapsed;
                if (age >= EMBER_LIFETIME)
                {
                    this.embers.Remove(ember);
                    continue;
                }

                this.embers[ember] = age;
                ember.Update(gameTime);
                ember.ChangeColor(Color.White * (float)(1 - age / EMBER_LIFETIME));
            }

            this.timeSinceLastEmit += elapsed;
            while (this.timeSinceLastEmit >= EMIT_INTERVAL)
            {
                this.timeSinceLastEmit -= EMIT_INTERVAL;
                Emit();
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (IParticle ember in this.embers.Keys)
            {
                ember.Draw(spriteBatch);
            }
        }

        private void Emit()
        {
            string texture = EMBER_TEXTURES[this.random.Next(EMBER_TEXTURES.Length)];
            Vector2 position = this.positionGetter() + new Vector2(RandomBetween(-EMIT_SPREAD, EMIT_SPREAD), 0);

            IParticle ember = new Particle(ParticleFactory.Instance.GetTexture(texture), position);
            ember.SetVelocity(RandomBetween(-MAX_DRIFT_SPEED, MAX_DRIFT_SPEED), -RandomBetween(MIN_RISE_SPEED, MAX_RISE_SPEED));
            this.embers.Add(ember, 0);
        }

        private float RandomBetween(float min, float max)
        {
            return min + (float)this.random.NextDouble() * (max - min);
        }
    }
}
