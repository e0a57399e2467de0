/*
 * Serves the foreground eye texture from a dictionary linked in after construction; the only
 * published texture ID is the enum name "Eye".
 */
using Microsoft.Xna.Framework;
using System;
using HuntForTheOneRing.Interfaces;
using System.Collections.Generic;
using HuntForTheOneRing.Sprites;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Creates ITextureManagers for foreground art.
    /// </summary>
    class ForegroundArtFactory : ITextureDrivenFactory {
        private static readonly ForegroundArtFactory instance = new ForegroundArtFactory();
        public static ForegroundArtFactory Instance {
            get { return instance; }
        }
        private enum ForegroundArt {
            Eye,
        }

        public string FactoryID { get; protected set; }
        public string[] TextureIDs { get; }
        private IDictionary<string, ITextureManager> textureMappings;

        private ForegroundArtFactory() {
            FactoryID = "foregroundfactory";
            TextureIDs = Enum.GetNames(typeof(ForegroundArt));
        }

        public ITextureManager CreateEyeTexture() {
            // Returns the linked manager itself, and throws if LinkTextures has not supplied an
            // "Eye" entry.
            return textureMappings[ForegroundArt.Eye.ToString()];
        }


        public void LinkTextures(IDictionary<string, ITextureManager> idTextureMappings) {
            // Stores the caller's dictionary reference, so later changes to it show through here.
            this.textureMappings = idTextureMappings;
        }
    }
}
