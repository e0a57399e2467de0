/*
 * Creates the level's flag and flagpole from linked textures and hitbox sizes, and stores each new
 * object on the current level before returning it.
 */
using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.GameObjects.LevelObjects;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Sprites;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Factories {
    class LevelObjectFactory : AbstractDataDrivenFactory {
        private static readonly LevelObjectFactory instance = new LevelObjectFactory();
        public static LevelObjectFactory Instance { get { return instance; } }
        private enum LevelObjects {
            Flag,
            Flagpole,
        }
        /// <summary>
        /// Passing the enum type makes both ID lists "Flag" and "Flagpole", which must be keys in
        /// both linked dictionaries.
        /// </summary>
        private LevelObjectFactory() : base(typeof(LevelObjects)) {
            FactoryID = "levelobjectfactory";
        }

        /// <summary>
        /// Creates an ILevelObject that represents the Flag.
        /// </summary>
        /// <param name="position">Position where the level object should start at.</param>
        /// <returns>An ILevelObject.</returns>
        /// <see cref="Interfaces.ILevelObject"/>
        public ILevelObject CreateFlag(Point position) {
            // Assigning to the level replaces any flag already stored there; the returned object
            // is that same instance.
            Game1.Instance.Level.Flag = new Flag(new TopLeftAlignedSprite(textureMappings[LevelObjects.Flag.ToString()]), position, hitboxSizeMappings[LevelObjects.Flag.ToString()]);
            return Game1.Instance.Level.Flag;
        }

        public ILevelObject CreateFlagPole(Point position) {
            // Uses the "Flagpole" keys, matching the enum spelling rather than the method name.
            Game1.Instance.Level.FlagPole = new FlagPole(new TopLeftAlignedSprite(textureMappings[LevelObjects.Flagpole.ToString()]), position, hitboxSizeMappings[LevelObjects.Flagpole.ToString()]);
            return Game1.Instance.Level.FlagPole;
        }
    }
}
