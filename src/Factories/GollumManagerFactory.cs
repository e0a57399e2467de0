using HuntForTheOneRing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.TextureManagement;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Provides Global access to HeroManagerDecorator's IDataDrivenFactories.  Make sure to parseFactories with TextureManagerFactory,
    /// and call SetChainableFactory to validate when a texture has been retrieved from TextureManagerFactory
    /// </summary>
    class GollumManagerFactory : AbstractDataDrivenFactory {
        private static readonly GollumManagerFactory instance = new GollumManagerFactory();
        public static GollumManagerFactory Instance {
            get { return instance;  }
        }

        private enum Conditions {
            Small,
            Helmet,
            RockSling,
            HelmetTransition,
            RockSlingTransition,
            SmallTransition,
            Dead,
        }
        private enum Movement {
            LeftCrouch,
            RightCrouch,
            LeftJump,
            RightJump,
            RightRunning,
            LeftRunning,
            LeftIdle,
            RightIdle,
            LeftShooting,
            RightShooting,
            LeftToRightTransition,
            RightToLeftTransition,
        }

        private GollumManagerFactory() {
            FactoryID = "gollumfactory";

            // Builds every "Condition-Movement" key, 7 x 12 = 84 in total, with no character
            // prefix, e.g. "Helmet-LeftJump".
            List<string> enumCombo = new List<string>();
            foreach (string conditionID in Enum.GetNames(typeof(Conditions))) {
                foreach (string moveID in Enum.GetNames(typeof(Movement))) {
                    enumCombo.Add(conditionID + "-" + moveID);
                }
            }
            TextureIDs = HitboxSizeIDs = enumCombo.ToArray();
        }

        #region Textures
        /// <summary>
        /// Retrieves a hero texture from GollumManagerFactory.
        /// </summary>
        /// <param name="condition">Condition.</param>
        /// <param name="movement">Current Move.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetTexture(string condition, string movement) {

            // Condition and movement must match the enum names exactly. An unknown pair gives a
            // fresh NullTextureManager rather than throwing.
            string composition = condition + "-" + movement;
            if (textureMappings.ContainsKey(composition)) {
                return textureMappings[composition];
            }

            return new NullTextureManager();
        }
        #endregion

        #region NonTextures
        /// <summary>
        /// Retrieves a hero hitbox size from GollumManagerFactory.
        /// </summary>
        /// <param name="condition">Condition.</param>
        /// <param name="movement">Current Move.</param>
        /// <returns>A Point.</returns>
        public Point GetHitboxSize(string condition, string movement) {
            
            // Same key format as GetTexture. An unknown pair gives a zero-size hitbox.
            string composition = condition + "-" + movement;
            if (hitboxSizeMappings.ContainsKey(composition)) {
                return hitboxSizeMappings[composition];
            }

            return Point.Zero;
        }
        #endregion
    }
}
