/*
 * Draw does nothing, and Enabled only stores whatever value it is given.
 */
namespace HuntForTheOneRing.Lights
{
	using Microsoft.Xna.Framework.Graphics;
	using Interfaces;

	internal class NullDarknessManager : IDarknessManager
	{
		public bool Enabled { get; set; }

		public void Draw(SpriteBatch spriteBatch) { }
	}
}
