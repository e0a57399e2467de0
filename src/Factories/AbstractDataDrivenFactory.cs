/*
 * Shared base for factories whose textures and hitbox sizes are supplied from outside by ID.
 * Subclasses publish the IDs they expect, and a loader later hands over dictionaries keyed by
 * those IDs through the two Link methods, which store the dictionary references.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace HuntForTheOneRing.Factories {
    abstract class AbstractDataDrivenFactory : IHitboxDrivenFactory, ITextureDrivenFactory {
        public string FactoryID { get; protected set; }
        public string[] HitboxSizeIDs { get; protected set; }
        public string[] TextureIDs { get; protected set; }
        protected IDictionary<string, Point> hitboxSizeMappings;
        protected IDictionary<string, ITextureManager> textureMappings;

        protected AbstractDataDrivenFactory(Type factoryInternalEnum) {
            // Given an enum type, both ID lists become the same array of that enum's member names.
            TextureIDs = HitboxSizeIDs = Enum.GetNames(factoryInternalEnum);
        }
        protected AbstractDataDrivenFactory() {
        }

        public void LinkHitboxSizes(IDictionary<string, Point> idHitboxSizeMappings) {
            this.hitboxSizeMappings = idHitboxSizeMappings;
        }

        public void LinkTextures(IDictionary<string, ITextureManager> idTextureMappings) {
            this.textureMappings = idTextureMappings;
        }
    }
}
