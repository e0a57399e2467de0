/*
 * Looks up goblin king textures and hitbox sizes in linked dictionaries, keyed by boss, condition
 * and movement joined with hyphens. The constructor publishes every such combination as the IDs it
 * expects. Both lookups rebuild the same key from the caller's strings, so those strings must
 * match the enum member names exactly. Both link methods must run before any lookup, and a key
 * absent from a linked dictionary yields a placeholder rather than an error.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Provides Global access to BossManagerDecorator's IDataDrivenFactories.  Make sure to parseFactories with TextureManagerFactory,
    /// and call SetChainableFactory to validate when a texture has been retrieved from TextureManagerFactory
    /// </summary>
    class BossManagerFactory : AbstractDataDrivenFactory {
        private static readonly BossManagerFactory instance = new BossManagerFactory();
        public static BossManagerFactory Instance {
            get { return instance; }
        }

        private enum Bosses {
            GoblinKing,
        }
        private enum Conditions {
            Alive,
            Special,
            Dead,
            Hurt,
        }
        private enum Movements {
            LeftHalt,
            RightHalt,
            LeftMoving,
            RightMoving,
        }

        private BossManagerFactory() {
            FactoryID = "bossfactory";

            // One boss, four conditions and four movements give 16 IDs, such as
            // "GoblinKing-Hurt-RightMoving".
            List<string> enumCombo = new List<string>();
            foreach (string bossID in Enum.GetNames(typeof(Bosses))) {
                foreach (string conditionID in Enum.GetNames(typeof(Conditions))) {
                    foreach(string moveID in Enum.GetNames(typeof(Movements)) ) {
                        enumCombo.Add(bossID + "-" + conditionID + "-" + moveID);
                    }
                }
            }
            // The texture and hitbox ID lists share the same array.
            TextureIDs = HitboxSizeIDs = enumCombo.ToArray();
        }

        #region Textures
        /// <summary>
        /// Retrieves a GoblinKing from BossManagerFactory.
        /// </summary>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetGoblinKingTexture(string goblinKingCondition, string goblinKingMove) {
            return GetTexture(Bosses.GoblinKing.ToString(), goblinKingCondition, goblinKingMove);
        }

        private ITextureManager GetTexture(String boss, String condition, String movement) {

            string composition = boss + "-" + condition + "-" + movement;
            // An unknown combination returns a new NullTextureManager instead of throwing.
            if (textureMappings.ContainsKey(composition)) {
                return textureMappings[composition];
            }

            return new TextureManagement.NullTextureManager();
        }
        #endregion

        #region NonTextures
        public Point GetGoblinKingHitboxSize(string goblinKingCondition, string goblinKingMove) {
            return GetHitboxSize(Bosses.GoblinKing.ToString(), goblinKingCondition, goblinKingMove);
        }

        private Point GetHitboxSize(String boss, String condition, String movement) {

            string composition = boss + "-" + condition + "-" + movement;
            if (hitboxSizeMappings.ContainsKey(composition)) {
                return hitboxSizeMappings[composition];
            }

            // A missing size comes back as Point.Zero, so an unmapped state gets an empty hitbox.
            return Point.Zero;
        }
        #endregion
    }
}
