/*
 * Campfire art that also acts as a light. Each update swells and shrinks its radius on a sine
 * wave, and at a fixed interval advances the sprite frame and picks a random strength, while a
 * particle emitter follows its centre.
 */
namespace HuntForTheOneRing.Lights.LightSources
{
	using System;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using HuntForTheOneRing.Interfaces;
	using HuntForTheOneRing.Factories;
	using HuntForTheOneRing.ParticleSystem;

	internal class Campfire : ILevelArt, ILightSource
	{
		private readonly Rectangle screenLocation;

		private readonly ISprite sprite;

		private readonly Vector2 baseRadius;
		private float radiusMultiplier;

		private double timeElapsed;

		private double timeSinceLastFlicker;

		private Random random;


		public Vector2 Radius
		{
			get
			{
				// radiusMultiplier is 0 until the first Update, so the radius is zero before then.
				return radiusMultiplier * baseRadius;
			}
		}
		
		public float LightStrength { get; private set; }

		public Vector2 Position { get; }
		
		private readonly IParticleEmitter emitter;

		public Campfire(ISprite sprite, Point location, Point size)
		{
			screenLocation = new Rectangle(location, size);
			this.sprite = sprite;
			this.Position = screenLocation.Center.ToVector2();
			// Base radius scales per axis with the fire's size.
			this.baseRadius = new Vector2(LightHelper.Campfire.LIGHT_WIDTH_MULTIPLIER, LightHelper.Campfire.LIGHT_HEIGHT_MULTIPLIER) * size.ToVector2();
			this.LightStrength = LightHelper.Campfire.BASE_STRENGTH;

			timeElapsed = 0;
			timeSinceLastFlicker = 0;
			random = new Random();

			this.emitter = ParticleEmitterFactory.CreateCampfireEmitter(() => Position);
		}

		public void Update(GameTime gameTime)
		{
			timeElapsed += gameTime.ElapsedGameTime.TotalSeconds;
			timeSinceLastFlicker += gameTime.ElapsedGameTime.TotalSeconds;

			// The multiplier swings between 1 - VARIANCE and 1 + VARIANCE over a 2π-second cycle.
			radiusMultiplier = (float) ((LightHelper.Campfire.LIGHT_RADIUS_VARIANCE) * Math.Sin(timeElapsed) + 1);

			if (timeSinceLastFlicker > LightHelper.Campfire.FLICKER_RATE)
			{
				sprite.UpdateTexture();
				// Strength lands in [BASE_STRENGTH, BASE_STRENGTH + FLICKER_AMOUNT).
				LightStrength = (float) (LightHelper.Campfire.BASE_STRENGTH + LightHelper.Campfire.FLICKER_AMOUNT * random.NextDouble());
				timeSinceLastFlicker = 0.0;
			}

			emitter.Update(gameTime);
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			sprite.Draw(spriteBatch, screenLocation);
			emitter.Draw(spriteBatch);
		}
	}
}
