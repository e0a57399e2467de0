/*
 * Maps the object names a level file uses to factory methods that build each object at a Point,
 * grouped first by category and then by name. Looking up FactoryMethodMappings[category][name]
 * yields a Func<Point, object>, and its result is untyped, so the caller must cast it. Each method
 * group is bound to its factory's Instance when the static class initialises, so every delegate
 * targets that singleton. LevelObjectTypes lists the category names, and Factories separately
 * gathers the data-driven factories and managers, several of which have no name lookup here.
 */
using HuntForTheOneRing.Audio;
using System;
using System.Collections.Generic;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using System.Linq;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.LevelLoading
{
    internal static class LevelFileFactoryKey
    {
        /// <summary>
        /// Block names, including the ghoul mound variants. Keys must be unique within this
        /// dictionary, because the collection initializer calls Add and a repeated key throws
        /// during static initialisation.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> BlockFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Block factories
                { "brickblock", BlockFactory.Instance.CreateBrickBlock },
                { "ringbrickblock", BlockFactory.Instance.CreateRingBrickBlock},
                { "fishbrickblock", BlockFactory.Instance.CreateFishBrickBlock},
                { "hiddenblock", BlockFactory.Instance.CreateHiddenBlock },
                { "rationhiddenblock", BlockFactory.Instance.CreateRationHiddenBlock },
                { "powerupquestionblock", BlockFactory.Instance.CreateQuestionBlock },
                { "fishquestionblock", BlockFactory.Instance.CreateFishQuestionBlock },
                { "usedblock", BlockFactory.Instance.CreateUsedBlock },
                { "unbreakableblock", BlockFactory.Instance.CreateUnbreakableBlock },
                { "floorblock", BlockFactory.Instance.CreateFloorBlock },
                { "fakefloorblock", BlockFactory.Instance.CreateFakeFloorBlock },
                { "smallghoulmound", BlockFactory.Instance.CreateSmallGhoulMoundBlock },
                { "mediumghoulmound", BlockFactory.Instance.CreateMediumGhoulMoundBlock },
                { "largeghoulmound", BlockFactory.Instance.CreateLargeGhoulMoundBlock },
                { "smallspawningghoulmound", BlockFactory.Instance.CreateSmallSpawningGhoulMoundBlock },
                { "mediumspawningghoulmound", BlockFactory.Instance.CreateMediumSpawningGhoulMoundBlock },
                { "largespawningghoulmound", BlockFactory.Instance.CreateLargeSpawningGhoulMoundBlock },
                { "bossspawningghoulmound", BlockFactory.Instance.CreateBossSpawningGhoulMoundBlock },
                { "sidewaysghoulmound", BlockFactory.Instance.CreateSidewaysGhoulMoundBlock },
                { "invertedghoulmound", BlockFactory.Instance.CreateInvertedGhoulMoundBlock }
            };

        /// <summary>
        /// Enemy names; each delegate takes the placement point and returns the enemy as object.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> EnemyFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Enemy factories
                { "orc", EnemyFactory.Instance.CreateOrc },
                { "goblin", EnemyFactory.Instance.CreateGoblin },
                {"ghostspawningorc", EnemyFactory.Instance.CreateGhostSpawningOrc},
                {"risingghost", EnemyFactory.Instance.CreateRisingGhost}
            };

        /// <summary>
        /// Item names; a level-file name need not match its method name, as slingshot builds a rock
        /// sling.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> ItemFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Item factories
                { "slingshot", ItemFactory.Instance.CreateRockSling },
                { "fish", ItemFactory.Instance.CreateFish },
                { "helmet", ItemFactory.Instance.CreateHelmet },
                { "ration", ItemFactory.Instance.CreateRation },
                { "ring", ItemFactory.Instance.CreateRing }
            };

        /// <summary>
        /// Scenery names, exposed under the category background in FactoryMethodMappings, not under
        /// their own name.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> LevelArtFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Level art factories
                { "bigcloud", LevelArtFactory.Instance.CreateBigCloud },
                { "mediumcloud", LevelArtFactory.Instance.CreateMediumCloud },
                { "smallcloud", LevelArtFactory.Instance.CreateSmallCloud },
                { "bigbush", LevelArtFactory.Instance.CreateBigBush },
                { "mediumbush", LevelArtFactory.Instance.CreateMediumBush },
                { "smallbush", LevelArtFactory.Instance.CreateSmallBush },
                { "bighill", LevelArtFactory.Instance.CreateBigHill },
                { "smallhill", LevelArtFactory.Instance.CreateSmallHill },
                { "castle", LevelArtFactory.Instance.CreateCastle },
                { "campfire", LevelArtFactory.Instance.CreateCampfire }
            };

        /// <summary>
        /// Tripwire names. flagpole also appears in the level-object map, which is allowed because
        /// the two keys live in different inner dictionaries, so the category decides whether a
        /// tripwire or an object is built.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> TripwireFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                { "instakill", TripwireFactory.Instance.CreateInstakillTripwire },
                { "flagpole", TripwireFactory.Instance.CreateFlagTripwire },
                { "sidewaystransition", TripwireFactory.Instance.CreateRightPipeTransitionTripwire},
                { "castletransition", TripwireFactory.Instance.CreateCastleTripwire }
            };

        /// <summary>
        /// Flag and flagpole objects; the tripwire map shares the flagpole name.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> LevelObjectFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Level Objects
                { "flag", LevelObjectFactory.Instance.CreateFlag },
                { "flagpole", LevelObjectFactory.Instance.CreateFlagPole }
            };

        /// <summary>
        /// Boss names, with only the goblinking entry.
        /// </summary>
        private static readonly IDictionary<string, Func<Point, object>> BossFactoryMethodMappings =
            new Dictionary<string, Func<Point, object>>
            {
                // Bosses
                { "goblinking", BossFactory.Instance.CreateGoblinKing }
            };

        /// <summary>
        /// Static fields initialise in textual order, so the inner maps must stay declared above
        /// this one; declared below, they would still be null here. Example: category enemy with
        /// name goblin resolves to EnemyFactory.Instance.CreateGoblin.
        /// </summary>
        internal static readonly IDictionary<string, IDictionary<string, Func<Point, object>>> FactoryMethodMappings =
            new Dictionary<string, IDictionary<string, Func<Point, object>>>
            {
                { "item", ItemFactoryMethodMappings },
                { "block", BlockFactoryMethodMappings },
                { "enemy", EnemyFactoryMethodMappings },
                { "background", LevelArtFactoryMethodMappings },
                { "tripwire", TripwireFactoryMethodMappings },
                { "levelobject", LevelObjectFactoryMethodMappings },
                { "boss", BossFactoryMethodMappings }
            };

        /// <summary>
        /// Snapshot of the category names, taken once and so also dependent on
        /// FactoryMethodMappings being declared first. Later changes to that dictionary do not show
        /// up here.
        /// </summary>
        internal static readonly string[] LevelObjectTypes = FactoryMethodMappings.Keys.ToArray();

        /// <summary>
        /// Singletons that implement IDataDrivenFactory, including AudioManager and several manager
        /// factories with no name lookups above. Each Instance is read when the class initialises.
        /// </summary>
        internal static readonly IDataDrivenFactory[] Factories = {
            BlockFactory.Instance, // Block Factory
            ItemFactory.Instance, // Item Factory
            LevelArtFactory.Instance, // Level Art Factory
            AudioManager.Instance, // Audio Manager
            ProjectileFactory.Instance, // Projectile Factory
            GollumManagerFactory.Instance, // Gollum Manager
            EnemyManagerFactory.Instance, // Enemy Manager
            TripwireFactory.Instance,
            LevelObjectFactory.Instance,
            DarknessTextureFactory.Instance, // Darkness Texture
            GhoulMoundManagerFactory.Instance, // Ghoul Mound Manager,
            ForegroundArtFactory.Instance,
            BossManagerFactory.Instance,
            ParticleFactory.Instance // Particle Effects
        };
    }
}
