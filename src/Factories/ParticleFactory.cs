/*
 * Hands out particle textures and hitbox sizes by particle name from dictionaries linked in by a
 * loader, publishing the three Particles names as its IDs.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using System;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Creates IParticle instances.
    /// </summary>
    class ParticleFactory : AbstractDataDrivenFactory {
        private static readonly ParticleFactory instance = new ParticleFactory();

        public static ParticleFactory Instance {
            get { return instance;  }
        }

        private enum Particles {
            RedParticle,
            BlueParticle,
            WhiteParticle,
        }

        public ParticleFactory() : base(typeof(Particles)) {
            FactoryID = "particlefactory";
        }

        public ITextureManager GetTexture(string particleTexture) {
            // Names are used as given with no fallback, so an unknown name throws from the
            // indexer.
            return textureMappings[particleTexture];
        }

        public Point GetHitbox(string particleTexture) {
            System.Console.Write(hitboxSizeMappings.Keys);
            return hitboxSizeMappings[particleTexture];
        }
    }
}
