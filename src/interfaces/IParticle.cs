/*
 * Declares an updatable, drawable particle with a settable position, a velocity setter and a
 * colour change.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    internal interface IParticle : IUpdatable, IDrawable
    {
        Vector2 Position { get; set; }

        void SetVelocity(float x, float y);

        void ChangeColor(Color color);
    }
}
