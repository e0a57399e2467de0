/*
 * Checks level XML files against the loaders that read them. The theory loads each shipped level
 * the way a level is started from the selection screen, counts the object elements in the raw XML
 * and compares that count with what XMLLevelLoader built, then builds the level and plays a few
 * frames. The two facts use the small inline level: one passes its factory node to FactoryLoader
 * through a recording factory, and the other writes the level to a temp file to check module
 * selection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Levels.Level_Files;
using HuntForTheOneRing.Levels.LevelLoading;
using HuntForTheOneRing.TextureManagement;
using Microsoft.Xna.Framework;
using Xunit;

namespace HuntForTheOneRing.Tests
{
    public class LevelFilesTests
    {
        /// <summary>
        /// Together with "sublevel" elements, these tags must account for every item the loader
        /// returns, so a tag that becomes a loaded object but is missing here makes the count check
        /// fail.
        /// </summary>
        private static readonly string[] ObjectTags = { "item", "block", "enemy", "background", "tripwire", "levelobject", "boss" };

        /// <summary>
        /// Three modules, two of them loaded="true", and a testfactory node that gives Present a
        /// texture and a 16x24 hitbox but has nothing for Missing, the other ID RecordingFactory
        /// asks for.
        /// </summary>
        private const string SmallLevel =
            "<level name=\"T\" width=\"64\" height=\"64\"><BackgroundColor><r>1</r><g>2</g><b>3</b></BackgroundColor>" +
            "<Modules><HorizontalAliginingScreen loaded=\"true\"/><NightTime loaded=\"false\"/><Storming loaded=\"true\"/></Modules>" +
            "<player><x>0</x><y>0</y></player>" +
            "<testfactory><Present><texture x=\"0\" y=\"0\" width=\"1\" height=\"1\" rows=\"1\" cols=\"1\"/><hitbox width=\"16\" height=\"24\"/></Present></testfactory>" +
            "</level>";

        [Theory]
        [InlineData("Levels", "world-1-1.xml", "WORLD 1-1")]
        [InlineData("Levels", "nightmare-world-1-1.xml", "NIGHTMARE 1-1")]
        [InlineData("CustomLevels", "boss-level.xml", "GOBLIN KING")]
        public void EachShippedLevelLoadsBuildsAndPlays(string folder, string file, string name)
        {
            string path = Path.Combine("Content", folder, file);
            GameThread.Run(() =>
            {
                Assert.Contains(path, Directory.GetFiles(Path.Combine("Content", folder), "*.xml")); // shipped with the game
                Game1.Instance.DisplayTitleScreen();

                // As CustomLevelSelectionScreen.SelectLevel starts a level file.
                var level = new FileLoadedLevel(path);
                Game1.Instance.Level = level;
                level.LoadContent(Game1.Instance.Content);

                // Every object the file names is built, and every game object has a hitbox to collide with.
                var loader = new XMLLevelLoader(path);
                var document = new XmlDocument();
                document.Load(path);
                // For example, 10 block, 3 enemy, 2 background and 1 sublevel elements give 16,
                // and the three arrays below must hold 16 items between them.
                int named = ObjectTags.Sum(tag => document.GetElementsByTagName(tag).Count) + document.GetElementsByTagName("sublevel").Count;
                Assert.Equal(named, loader.GetGameObjects().Length + loader.GetLevelArt().Length + loader.GetTripwires().Length);
                // The type name is the failure message, so a failing object is reported by class.
                Assert.All(loader.GetGameObjects(), o => Assert.False(o.Hitbox.IsEmpty, o.GetType().Name));
                Assert.All(loader.GetTripwires(), t => Assert.False(t.Hitbox.IsEmpty, t.GetType().Name));

                // ActiveWorld is set by hand after the build, and it must still be the state five
                // frames later.
                level.BuildLevel();
                Game1.Instance.gameState = new ActiveWorld();
                GameThread.Frames(5);
                Assert.IsType<ActiveWorld>(Game1.Instance.gameState);
                Assert.Equal(name, level.Name);
                Assert.False(Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox.IsEmpty);
            });
        }

        [Fact]
        public void FactoryIdsMissingFromTheFileGetTheNullTextureAndAnEmptyHitbox()
        {
            var document = new XmlDocument();
            document.LoadXml(SmallLevel);
            XmlNode node = document.GetElementsByTagName("testfactory")[0];
            var factory = new RecordingFactory();

            // Texture loading uses Game1's content manager and runs inside GameThread.Run. Hitbox
            // linking reads only the XML node and runs outside it.
            GameThread.Run(() => FactoryLoader.LoadFactoryTextures(Game1.Instance.Content, "null", factory, node));
            FactoryLoader.LoadFactoryHitboxes(factory, node);

            // Missing has no element in the node, yet it still gets an entry holding a
            // NullTextureManager, so every ID the factory lists is a key.
            Assert.IsNotType<NullTextureManager>(factory.Textures["Present"]);
            Assert.IsType<NullTextureManager>(factory.Textures["Missing"]);
            // The hitbox element's width and height become Point (16, 24). Missing is linked to
            // Point.Zero.
            Assert.Equal(new Point(16, 24), factory.Hitboxes["Present"]);
            Assert.Equal(Point.Zero, factory.Hitboxes["Missing"]);
        }

        [Fact]
        public void OnlyModulesMarkedLoadedAreSelected()
        {
            string path = Path.Combine(Path.GetTempPath(), "t2-small-level.xml");
            File.WriteAllText(path, SmallLevel);
            var loader = new XMLLevelLoader(path);
            // NightTime is loaded="false" and left out. The equality check also fixes the file's
            // order.
            string[] expected = { "HorizontalAliginingScreen", "Storming" };

            Assert.Equal(expected, loader.GetSelectedModules()); // read from the file
            loader.PreLoadLevel();
            Assert.Equal(expected, loader.GetSelectedModules()); // kept once the level is loaded
            File.Delete(path);
        }

        /// <summary>A factory that keeps what the loader links to it.</summary>
        private class RecordingFactory : ITextureDrivenFactory, IHitboxDrivenFactory
        {
            public string FactoryID => "testfactory";
            public string[] TextureIDs => new[] { "Present", "Missing" };
            public string[] HitboxSizeIDs => TextureIDs;
            public IDictionary<string, ITextureManager> Textures { get; private set; }
            public IDictionary<string, Point> Hitboxes { get; private set; }
            /// <summary>
            /// Keeps the dictionary reference it is given, so the assertions read exactly what the
            /// loader linked.
            /// </summary>
            public void LinkTextures(IDictionary<string, ITextureManager> textures) => Textures = textures;
            public void LinkHitboxSizes(IDictionary<string, Point> hitboxes) => Hitboxes = hitboxes;
        }
    }
}
