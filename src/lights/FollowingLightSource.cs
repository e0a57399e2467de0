using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Lights
{
    /// <summary>
    /// A light source whose position follows the object it is attached to
    /// </summary>
    internal class FollowingLightSource : ILightSource
    {
        /// <summary>
        /// The getter for the position of the object that this light follows
        /// </summary>
        private readonly PositionGetter positionGetter;

        public Vector2 Radius { get; }

        public float LightStrength { get; }

        public Vector2 Position
        {
            get
            {
                return this.positionGetter();
            }
        }

        public FollowingLightSource(PositionGetter positionGetter, Vector2 radius, float lightStrength)
        {
            this.positionGetter = positionGetter;
            this.Radius = radius;
            this.LightStrength = lightStrength;
        }
    }
}
