/*
 * Turns a module ID string into a new level module for a given level and loader. A dictionary
 * built once in the constructor maps each known ID to a private builder method, so adding a module
 * means adding one entry and one builder. BuildModule looks up the ID and calls the builder, so
 * every call returns a fresh module instance.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Levels.Modules;
using HuntForTheOneRing.TextureManagement;
using System;
using System.Collections.Generic;

namespace HuntForTheOneRing.Factories {
    class LevelModuleFactory {
        private static readonly LevelModuleFactory instance = new LevelModuleFactory();
        public static LevelModuleFactory Instance { get { return instance; } }

        private readonly IDictionary<string, Func<ILevelManager, ILevelLoader, ILevelModule>> levelBuildersByID;

        private LevelModuleFactory() {
            // Keys use the default case-sensitive string comparer, so IDs must match exactly,
            // including "HorizontalAliginingScreen" as spelled.
            levelBuildersByID = new Dictionary<string, Func<ILevelManager, ILevelLoader, ILevelModule>>() {
                    { "NightmareMode", NightmareModule },
                    { "NightTime", NightTimeModule },
                    { "Storming",  StormingModule },
                    { "HorizontalAliginingScreen",  CenterAligningCameraModule },

            };
        }

        /// <summary>
        /// Call this to retrieve a built module, wherein it is intialized and loaded, and a texture is bound to it.
        /// </summary>
        /// <param name="moduleID">ID of the module to build.</param>
        /// <returns>An ILevelModule, or a NullLevelModule if the ID is unknown.</returns>
        public ILevelModule BuildModule(string moduleID, ILevelManager parentLevel, ILevelLoader parentLevelLoader) {
            if (levelBuildersByID.ContainsKey(moduleID)) {

                // The builder receives both parents unchanged, and each builder only forwards them
                // to its module's constructor.
                return levelBuildersByID[moduleID](parentLevel, parentLevelLoader);
            }
            // An unknown ID yields a NullLevelModule rather than an exception, so callers always
            // receive a module object.
            return new Levels.Modules.NullLevelModule();
        }


        private ILevelModule NightmareModule(ILevelManager parentLevel, ILevelLoader parentLevelLoader) {
            return new NightmareLevelModule(parentLevel, parentLevelLoader);
        }

        private ILevelModule NightTimeModule(ILevelManager parentLevel, ILevelLoader parentLevelLoader) {
            return new NightTimeLevelModule(parentLevel, parentLevelLoader);
        }

        private ILevelModule StormingModule(ILevelManager parentLevel, ILevelLoader parentLevelLoader) {
            return new StormingLevelModule(parentLevel, parentLevelLoader);
        }

        private ILevelModule CenterAligningCameraModule(ILevelManager parentLevel, ILevelLoader parentLevelLoader) {
            return new CenterAligningCameraLevelModule(parentLevel, parentLevelLoader);
        }
    }
}
