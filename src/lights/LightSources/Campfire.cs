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
			this.baseRadius = new Vector2(3, 2) * size.ToVector2();
			this.LightStrength = 1;

			timeElapsed = 0;
			timeSinceLastFlicker = 0;
			random = new Random();

			this.emitter = ParticleEmitterFactory.CreateCampfireEmitter(() => Position);
		}

		public void Update(GameTime gameTime)
		{
			timeElapsed += gameTime.ElapsedGameTime.TotalSeconds;
			timeSinceLastFlicker += gameTime.ElapsedGameTime.TotalSeconds;

			radiusMultiplier = (float) ((0.05f) * Math.Sin(timeElapsed) + 1);

			if (timeSinceLastFlicker > 0.2f)
			{
				sprite.UpdateTexture();
				LightStrength = (float) (1.0 + 0.1f * random.NextDouble());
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
