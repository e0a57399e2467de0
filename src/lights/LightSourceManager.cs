/*
 * Holds the registered light sources and reports which of them overlap the camera view. It reads
 * the camera through a delegate each time, so a camera swapped in later is used.
 */
namespace HuntForTheOneRing.Lights
{
	using System.Collections.Generic;
	using Interfaces;
	
	internal class LightSourceManager : ILightSourceManager, IObserver<ILightSource>
	{
		private readonly IList<ILightSource> lights;
		
		private readonly CameraGetter camera;

		public ILightSource[] LightsOnScreen
		{
			get
			{
				return GetLightsOnScreen();
			}
		}

		public ICamera LinkedCamera
		{
			get
			{
				return camera();
			}
		}

		public LightSourceManager(CameraGetter camera)
		{
			this.lights = new List<ILightSource>();
			this.camera = camera;
		}

		public void Clear()
		{
			lights.Clear();
		}

		public void Register(ILightSource lightSource)
		{
			lights.Add(lightSource);
		}

		public void Unregister(ILightSource lightSource)
		{
			lights.Remove(lightSource);
		}

		public void UnregisterAfterTime(ILightSource lightSource, double seconds)
		{
			// Removal is deferred through TimeHelper.
			TimeHelper.Instance.DoActionAfterTime(() => Unregister(lightSource), seconds);
		}

		private ILightSource[] GetLightsOnScreen()
		{
			// Filters a copy, walking backwards so RemoveAt never skips an entry.
			List<ILightSource> lightsOnScreen = new List<ILightSource>(lights);

			for (int i = lightsOnScreen.Count - 1; i >= 0; i--)
			{
				ILightSource light = lightsOnScreen[i];

				// Box around the light, e.g. position (100, 50) and radius (20, 10) give a 40 by
				// 20 rectangle at (80, 40).
				Microsoft.Xna.Framework.Rectangle lightBounds = new Microsoft.Xna.Framework.Rectangle(
					light.Position.ToPoint() - light.Radius.ToPoint(),
					(light.Radius * 2).ToPoint());

				if (!camera().IsInViewport(lightBounds))
				{
					lightsOnScreen.RemoveAt(i);
				}
			}

			return lightsOnScreen.ToArray();
		}
	}
}
