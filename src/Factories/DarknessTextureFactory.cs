/*
 * Holds a fixed table of darkness overlay textures, indexed by how dark the overlay should be. IDs
 * named "transparency0" upward are published for the loader. LinkTextures copies the matching
 * managers into the table by index, and GetDarknessByPercentage maps a percentage onto one slot.
 */
using Microsoft.Xna.Framework;
using System;
using HuntForTheOneRing.Content;
using HuntForTheOneRing.Interfaces;
using System.Collections.Generic;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Creates ITextureManagers solely for the NightWorldMode Overlay.
    /// </summary>
    class DarknessTextureFactory : ITextureDrivenFactory {
        private static readonly DarknessTextureFactory instance = new DarknessTextureFactory();
        public static DarknessTextureFactory Instance {
            get { return instance; }
        }

        public string[] TextureIDs { get; private set; }
        public string FactoryID { get; private set; }
        private readonly ITextureManager[] textures;

        private DarknessTextureFactory() {
            FactoryID = "darknessfactory";
            List<string> texIDs = new List<string>();
            for( int i = 0; i <= FileKey.DARKNESS_TEXTURE_COUNT; i++) {
                texIDs.Add("transparency" + i);
            }
            TextureIDs = texIDs.ToArray();
            textures = new ITextureManager[20];
        }

        /// <summary>
        /// Creates an ITextureManager of transparency.
        /// </summary>
        /// <param name="percentage">Percentage [0.0f, 100.0f].</param>
        /// <returns>A particular ImageTransparencyManager.</returns>
        public ITextureManager GetDarknessByPercentage(float percentage) {
            // The percentage is scaled onto the table's indices and rounded; with 20 slots, 25
            // gives 25 * 19 / 100 = 4.75, which rounds to slot 5.
            int transpID = (int) Math.Round(percentage * (textures.Length - 1) / 100);
            // Clamping keeps values below 0 or above 100 on the first or last slot.
            transpID = MathHelper.Clamp(transpID, 0, textures.Length - 1);
            return textures[transpID];
        }

        public void LinkTextures(IDictionary<string, ITextureManager> idTextureMappings) {
            for (int i = 0; i <= FileKey.DARKNESS_TEXTURE_COUNT; i ++) {
                // Each expected ID must be present, since the indexer throws for a missing key.
                textures[i] = idTextureMappings["transparency" + i];
            }
        }
    }
}
