/*
 * Declares read-only light data: a radius on two axes, a strength and a position.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface ILightSource
    {
        Vector2 Radius { get; }

        float LightStrength { get; }

        Vector2 Position { get; }
    }
}
