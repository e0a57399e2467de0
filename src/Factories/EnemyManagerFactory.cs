using HuntForTheOneRing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using HuntForTheOneRing.TextureManagement;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Provides Global access to EnemyManagerDecorator's IDataDrivenFactories.  Make sure to parseFactories with TextureManagerFactory,
    /// and call SetChainableFactory to validate when a texture has been retrieved from TextureManagerFactory
    /// </summary>
    class EnemyManagerFactory : AbstractDataDrivenFactory {
        private static readonly EnemyManagerFactory instance = new EnemyManagerFactory();
        public static EnemyManagerFactory Instance {
            get { return instance;  }
        }

        /// <summary>
        /// Enemies, Conditions and Movement combine into texture and hitbox keys.
        /// </summary>
        private enum Conditions {
            Alive,
            Stomped,
            Flipped,
            Spinning,
            Obstacle,
        }
        private enum Enemies {
            Orc,
            Goblin,
            Ghost,
            Wall,
        }
        private enum Movement {
            LeftMoving,
            RightMoving,
        }

        private EnemyManagerFactory() {
            FactoryID = "enemyfactory";

            // Builds every "Enemy-Condition-Movement" key, 4 x 5 x 2 = 40 in total, e.g.
            // "Orc-Stomped-RightMoving".
            List<string> enumCombo = new List<string>();
            foreach (string enemyID in Enum.GetNames(typeof(Enemies))) { 
                foreach( string conditionID in Enum.GetNames(typeof(Conditions))) {
                    foreach (string moveID in Enum.GetNames(typeof(Movement))) {
                        enumCombo.Add(enemyID + "-" + conditionID + "-" + moveID);
                    }
                }
            }
            TextureIDs = HitboxSizeIDs = enumCombo.ToArray();
        }

        #region Textures
        /// <summary>
        /// Retrieves an Orc from EnemyManagerFactory.
        /// </summary>
        /// <param name="orcCondition">Orc's Condition.</param>
        /// <param name="orcMove">Orc's Movement.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetOrcTexture(string orcCondition, string orcMove) {
            // Condition and move must match the Conditions and Movement names exactly, since
            // lookup is by string.
            return GetTexture(Enemies.Orc.ToString(), orcCondition, orcMove);
        }

        /// <summary>
        /// Retrieves a Goblin from EnemyManagerFactory.
        /// </summary>
        /// <param name="goblinCondition">Goblin's Condition.</param>
        /// <param name="goblinMove">Goblins's Movement.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetGoblinTexture(string goblinCondition, string goblinMove) {
            return GetTexture(Enemies.Goblin.ToString(), goblinCondition, goblinMove);
        }

        /// <summary>
        /// Retrieves a Wall from EnemyManagerFactory.  Always uses the obstacle texture.
        /// </summary>
        /// <param name="wallCondition">Wall's Condition.</param>
        /// <param name="wallMove">Wall's Movement.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetWallTexture(string wallCondition, string wallMove) {
            // Always looks up "Wall-Obstacle-LeftMoving", whatever condition and move are passed.
            return GetTexture(Enemies.Wall.ToString(), Conditions.Obstacle.ToString(), Movement.LeftMoving.ToString());
        }

        /// <summary>
        /// Retrieves a Ghost from EnemyManagerFactory.
        /// </summary>
        /// <param name="ghostCondition">Ghost's Condition.</param>
        /// <param name="ghostMove">Ghost's Movement.</param>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetGhostTexture(string ghostCondition, string ghostMove) {
            return GetTexture(Enemies.Ghost.ToString(), ghostCondition, ghostMove);
        }

        /// <summary>
        /// Retrieves a Ghost from EnemyManagerFactory.  Only works when looking for default ghost texture.
        /// </summary>
        /// <returns>An ITextureManager.</returns>
        public ITextureManager GetDefaultGhostTexture() {
            // Fixed key "Ghost-Alive-LeftMoving".
            return GetTexture(Enemies.Ghost.ToString(), Conditions.Alive.ToString(), Movement.LeftMoving.ToString());
        }

        private ITextureManager GetTexture(String enemy, String condition, String movement) {

            // Must use the same format as the keys built in the constructor.
            string composition = enemy + "-" + condition + "-" + movement;
            if (textureMappings.ContainsKey(composition)) {
                return textureMappings[composition];
            }

            // An unknown key gives a fresh NullTextureManager rather than throwing, so a
            // misspelled condition shows nothing instead of failing.
            return new NullTextureManager();
        }
        #endregion

        #region NonTextures
        /// <summary>
        /// Retrieves hitbox size of an Orc from EnemyManagerFactory.
        /// </summary>
        /// <param name="orcCondition">Orc's Condition.</param>
        /// <param name="orcMove">Orc's Movement.</param>
        /// <returns>A Point.</returns>
        public Point GetOrcHitboxSize(string orcCondition, string orcMove) {
            return GetHitboxSize(Enemies.Orc.ToString(), orcCondition, orcMove);
        }

        /// <summary>
        /// Retrieves hitbox size of a Goblin from EnemyManagerFactory.
        /// </summary>
        /// <param name="goblinCondition">Goblin's Condition.</param>
        /// <param name="goblinMove">Goblins's Movement.</param>
        /// <returns>A Point.</returns>
        public Point GetGoblinHitboxSize(string goblinCondition, string goblinMove) {
            return GetHitboxSize(Enemies.Goblin.ToString(), goblinCondition, goblinMove);
        }

        /// <summary>
        /// Retrieves hitbox size of a Ghost from EnemyManagerFactory.
        /// </summary>
        /// <param name="ghostCondition">Ghost's Condition.</param>
        /// <param name="ghostMove">Ghost's Movement.</param>
        /// <returns>A Point.</returns>
        public Point GetGhostHitboxSize(string ghostCondition, string ghostMove) {
            return GetHitboxSize(Enemies.Ghost.ToString(), ghostCondition, ghostMove);
        }

        /// <summary>
        /// Retrieves hitbox size of a Ghost from EnemyManagerFactory.  Only works when looking for default ghost hitbox.
        /// </summary>
        /// <returns>A Point.</returns>
        public Point GetDefaultGhostHitboxSize() {
            // Fixed key "Ghost-Alive-LeftMoving", matching GetDefaultGhostTexture.
            return GetHitboxSize(Enemies.Ghost.ToString(), Conditions.Alive.ToString(), Movement.LeftMoving.ToString());
        }

        private Point GetHitboxSize(String enemy, String condition, String movement) {

            string composition = enemy + "-" + condition + "-" + movement;
            if (hitboxSizeMappings.ContainsKey(composition)) {
                return hitboxSizeMappings[composition];
            }

            // An unknown key gives a zero-size hitbox rather than throwing.
            return Point.Zero;
        }
        #endregion
    }
}
