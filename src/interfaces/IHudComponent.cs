/*
 * Declares an updatable HUD element that is drawn at a position its caller passes in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.Interfaces
{
    interface IHudComponent : IUpdatable
    {
        void DrawRelative(Point relativePosition, SpriteBatch spriteBatch);
    }
}
