/*
 * Marks a particle emitter as an object that is updated and drawn.
 */
namespace HuntForTheOneRing.Interfaces
{
    internal interface IParticleEmitter : IUpdatable, IDrawable
    {
    }
}
