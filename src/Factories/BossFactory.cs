using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Factories {
    /// <summary>
    /// Creates IBosses directly due to their special properties.
    /// </summary>
    class BossFactory {
        private static readonly BossFactory instance = new BossFactory();
        public static BossFactory Instance {get { return instance;}}

        /// <summary>
        /// Private so Instance is the only BossFactory.
        /// </summary>
        private BossFactory() {
        }

        /// <summary>
        /// Creates places a GoblinKing in the current IGoblinLevel.
        /// </summary>
        /// <param name="position">Coordinates passed in as measured by in-game blocks (32x32).</param>
        /// <returns>An IBoss (GoblinKing).</returns>
        public IBoss CreateGoblinKing(Point position) {
            // Sets the level's boss as a side effect, replacing any boss already there. The same
            // object is returned.
            Game1.Instance.Level.Boss = new GoblinKing(new CenterAlignedSprite(),position);
            return Game1.Instance.Level.Boss;
        }
    }
}
