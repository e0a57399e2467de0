/*
 * Holds an ordered list of HUD components tied to one camera; Draw passes the camera's viewport
 * position to each component so screen-relative positions follow the camera, and Update forwards
 * the frame time to each component in the order they were added.
 */
using System.Collections.Generic;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.HeadsUpDisplay
{
    /// <summary>
    /// The in game heads up display
    /// </summary>
    internal class Hud : IHud
    {
        private readonly ICamera camera;
        private readonly IList<IHudComponent> hudComponents;

        public Hud(ICamera camera)
        {
            this.camera = camera;
            this.hudComponents = new List<IHudComponent>();
        }

        public void AddComponent(IHudComponent component)
        {
            this.hudComponents.Add(component);
        }

        public void RemoveComponent(IHudComponent component)
        {
            this.hudComponents.Remove(component);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (var i = 0; i < hudComponents.Count; i++)
            {
                // The viewport is converted to a Point, so fractional camera offsets are
                // truncated.
                hudComponents[i].DrawRelative(camera.Viewport.ToPoint(), spriteBatch);
            }
        }

        public void Update(GameTime gameTime)
        {
            for (var i = 0; i < hudComponents.Count; i++)
            {
                hudComponents[i].Update(gameTime);

            }
        }
    }
}
