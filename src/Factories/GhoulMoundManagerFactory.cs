using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Provides Global access to BlockManagerDecorator's IDataDrivenFactories.  Make sure to parseFactories with TextureManagerFactory,
    /// and call SetChainableFactory to validate when a texture has been retrieved from TextureManagerFactory
    /// </summary>
    class GhoulMoundManagerFactory : AbstractDataDrivenFactory {
        private static readonly GhoulMoundManagerFactory instance = new GhoulMoundManagerFactory();
        public static GhoulMoundManagerFactory Instance { get { return instance; } }

        private enum Mounds {
            LargeGhoulMound,
            MediumGhoulMound,
            SmallGhoulMound,
            GoblinPeekLargeGhoulMound,
            GoblinPeekMediumGhoulMound,
            GoblinPeekSmallGhoulMound,
            OrcPeekLargeGhoulMound,
            OrcPeekMediumGhoulMound,
            OrcPeekSmallGhoulMound,
        }
        private GhoulMoundManagerFactory() {
            // This ID string is what the factory is registered and matched under, so it must stay
            // as written.
            FactoryID = "blockfactory";
            // All nine mound variants get textures, but only the three sizes get hitboxes, so
            // peeking variants are classified by the plain mound sizes.
            TextureIDs = Enum.GetNames(typeof(Mounds));
            HitboxSizeIDs = new string[] { Mounds.LargeGhoulMound.ToString(), Mounds.MediumGhoulMound.ToString(), Mounds.SmallGhoulMound.ToString() };
        }

        /// <summary>
        /// Retrieves a normal ghoulmound texturemanager.
        /// </summary>
        /// <param name="hitbox">Hitbox of Block.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager StandardGhoulMoundTexture(Point hitbox) {
            // Large is tested before medium, so if both sizes are linked to the same value, large
            // wins. Any other size, including Point.Zero, falls through to small.
            if (IsLarge(hitbox)) {
                return TextureOf(Mounds.LargeGhoulMound);
            } else if (IsMedium(hitbox)) {
                return TextureOf(Mounds.MediumGhoulMound);
            } else {
                return TextureOf(Mounds.SmallGhoulMound);
            }
        }

        /// <summary>
        /// Retrieves a ghoulmound texturemanager with peeking goblin.
        /// </summary>
        /// <param name="hitbox">Hitbox of Block.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager PeekingGoblinGhoulMoundTexture(Point hitbox) {
            if (IsLarge(hitbox)) {
                return TextureOf(Mounds.GoblinPeekLargeGhoulMound);
            } else if (IsMedium(hitbox)) {
                return TextureOf(Mounds.GoblinPeekMediumGhoulMound);
            } else {
                return TextureOf(Mounds.GoblinPeekSmallGhoulMound);
            }
        }

        /// <summary>
        /// Retrieves a ghoulmound texturemanager with peeking orc.
        /// </summary>
        /// <param name="hitbox">Hitbox of Block.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager PeekingOrcGhoulMoundTexture(Point hitbox) {
            if (IsLarge(hitbox)) {
                return TextureOf(Mounds.OrcPeekLargeGhoulMound);
            } else if (IsMedium(hitbox)) {
                return TextureOf(Mounds.OrcPeekMediumGhoulMound);
            } else {
                return TextureOf(Mounds.OrcPeekSmallGhoulMound);
            }
        }


        /// <summary>
        /// Determines if hitbox is large ghoulmound.
        /// </summary>
        /// <param name="hitbox">Hitbox.</param>
        /// <returns>True if so, else false.</returns>
        private bool IsLarge(Point hitbox) {
            // Exact equality with the linked size, so a hitbox that is off by one pixel is not
            // classed as large. Throws if the size is not linked.
            return hitbox == hitboxSizeMappings[Mounds.LargeGhoulMound.ToString()];
        }

        /// <summary>
        /// Determines if hitbox is medium ghoulmound.
        /// </summary>
        /// <param name="hitbox">Hitbox.</param>
        /// <returns>True if so, else false.</returns>
        private bool IsMedium(Point hitbox) {
            return hitbox == hitboxSizeMappings[Mounds.MediumGhoulMound.ToString()];
        }

        /// <summary>
        /// Retrieves corresponding texture of type.
        /// </summary>
        /// <param name="mound">Mound.</param>
        /// <returns>An ITextureManager.</returns>
        private ITextureManager TextureOf(Mounds mound) { 
            // Throws if the variant has no linked texture.
            return textureMappings[mound.ToString()];
        }
    }
}
