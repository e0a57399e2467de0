/*
 * Draws a darkness overlay across the camera view. When enabled, every on-screen light adds
 * brightness into a per-pixel buffer sized to the viewport, and each pixel then gets the darkness
 * texture chosen by its value. When disabled, one 95 percent texture covers the whole view.
 */
namespace HuntForTheOneRing.Lights
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using Factories;
	using Interfaces;
	
	internal class DarknessManager : IDarknessManager
	{
		public bool Enabled { get; set; }

		private readonly ILightSourceManager lightSourceManager;

		public DarknessManager(ILightSourceManager lightSourceManager)
		{
			this.lightSourceManager = lightSourceManager;
			Enabled = true;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			if (!Enabled)
			{
				ITextureManager nearestGrayscale = DarknessTextureFactory.Instance.GetDarknessByPercentage(95);
				spriteBatch.Draw(nearestGrayscale.Texture,
					new Rectangle(
						lightSourceManager.LinkedCamera.Viewport.ToPoint(),
						lightSourceManager.LinkedCamera.ViewportSize.ToPoint()),
					nearestGrayscale.GetSourceRectangle(0),
					Color.White);

				return;
			}

			Point screenStart = lightSourceManager.LinkedCamera.Viewport.ToPoint();
			Point screenSize = lightSourceManager.LinkedCamera.ViewportSize.ToPoint();
			// Indexed [x, y] in viewport pixels; every cell starts at zero.
			float[,] screen = new float[screenSize.X, screenSize.Y];

			BuildLights(screen, lightSourceManager.LightsOnScreen, screenSize.X, screenSize.Y, screenStart);

			for (int y = 0; y < screenSize.Y; y++)
			{
				for (int x = 0; x < screenSize.X; x++)
				{
					ITextureManager nearestGrayscale = DarknessTextureFactory.Instance.GetDarknessByPercentage(screen[x, y]);
					spriteBatch.Draw(nearestGrayscale.Texture,
						new Vector2(screenStart.X + x, screenStart.Y + y),
						nearestGrayscale.GetSourceRectangle(0),
						Color.White);
				}
			}
		}

		private static void BuildLights(float[,] screen, ILightSource[] lights, int screenWidth, int screenHeight, Point lightOffset)
		{
			foreach (ILightSource light in lights)
			{
				int radiusX = (int) light.Radius.X;
				int radiusY = (int) light.Radius.Y;
				float radiusXSquared = radiusX * radiusX;
				float radiusYSquared = radiusY * radiusY;
				// Subtracting the view's top-left turns the light's world position into buffer
				// coordinates.
				int lightX = (int) light.Position.X - lightOffset.X;
				int lightY = (int) light.Position.Y - lightOffset.Y;
				float lightStrength = LightHelper.LIGHT_STRENGTH_PERCENTILE_MULTIPLIER * light.LightStrength;

				for (int x = -radiusX; x < radiusX; x++)
				{
					for (int y = -radiusY; y < radiusY; y++)
					{
						int tempX = x + lightX;
						int tempY = y + lightY;

						// Parts of the radius box that fall off screen are skipped.
						if (0 <= tempX && tempX < screenWidth && 0 <= tempY && tempY < screenHeight)
						{
							// Normalized elliptical distance, 0 at the centre and 1 at the edge:
							// with radius (10, 5) and offset (5, 0) it is 0.25, so the pixel gains
							// 0.75 of the strength; beyond the ellipse the clamp adds nothing, and
							// overlapping lights sum.
							float distance = ((x * x) / radiusXSquared) + ((y * y) / radiusYSquared);
							float localBrightness = lightStrength * MathHelper.Clamp(1 - distance, 0, 1);
							screen[tempX, tempY] += localBrightness;
						}
					}
				}
			}
		}
	}
}
