/*
 * Wraps campfire emitter construction, passing the position getter straight to the new emitter.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.ParticleSystem;

namespace HuntForTheOneRing.Factories {
    static class ParticleEmitterFactory {
        public static IParticleEmitter CreateCampfireEmitter(PositionGetter getter) {
            return new CampfireParticleEmitter(getter);
        }
    }
}
