/*
 * Declares a parameterless Vector2 delegate, a separate type from Lights.PositionGetter.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.ParticleSystem
{
    internal delegate Vector2 PositionGetter();
}
