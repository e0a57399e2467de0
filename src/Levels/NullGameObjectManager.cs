/*
 * Do-nothing object manager that lets drawing, updating and registration calls pass silently when
 * no level is built.
 */
namespace HuntForTheOneRing.Levels
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using HuntForTheOneRing.Interfaces;

	internal class NullGameObjectManager : IGameObjectManager
	{
		public void DrawAll(SpriteBatch spriteBatch) { }

		public void Register(object observable) { }

		public void Unregister(object observable) { }

		public void UnregisterAfterTime(object observable, double seconds) { }

		public void Update(GameTime gameTime) { }
	}
}
