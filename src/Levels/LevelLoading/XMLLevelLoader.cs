/*
 * Reads a level XML file and serves its contents to the level. The document is loaded once in the
 * constructor; until the full parse has run, the metadata getters read straight from it, and
 * afterwards they return cached values. The object getters go through PreLoadLevel, which parses
 * at most once and caches arrays of game objects, art and tripwires. ReloadLevel clears the flag
 * so the next object getter parses again and creates fresh instances. LoadContentFiles is separate
 * and wires assets into each registered factory from its element.
 */
namespace HuntForTheOneRing.Levels.LevelLoading
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using HuntForTheOneRing.Content;
	using HuntForTheOneRing.Factories;
	using HuntForTheOneRing.Interfaces;

	internal class XMLLevelLoader : ILevelLoader
	{
		private readonly XmlDocument levelFile;
		private IGameObject[] gameObjects;
		private ILevelArt[] levelArt;
		private ITripwire[] tripwires;

		/// <summary>
		/// False until LoadLevel runs and again after ReloadLevel; it decides between reading the
		/// document and returning the cached fields.
		/// </summary>
		private bool isLevelLoaded;

		private Point levelSize;
		private Point[] playerPositions;
		private string levelName;
		private Color backgroundColor;
		private IDictionary<string, IDictionary<string, Point>> sublevels;
		private string[] modules;

		public XMLLevelLoader(string levelFilePath)
		{
			isLevelLoaded = false;

			levelFile = new XmlDocument();
			levelFile.XmlResolver = null;
			levelFile.Load(levelFilePath.Replace('\\', '/'));
		}

		public Point[] GetPlayerStartPositions()
		{
			if (!isLevelLoaded)
			{
				return GetPlayerPositions(levelFile);
			}

			return playerPositions;
		}

		public Point GetLevelSize()
		{
			if (!isLevelLoaded)
			{
				return GetLevelDimensions(levelFile);
			}

			return levelSize;
		}

		public string GetLevelName()
		{
			if (!isLevelLoaded)
			{
				return levelFile["level"].Attributes["name"].Value;
			}

			return levelName;
		}

		public Color GetBackgroundColor()
		{
			if (!isLevelLoaded)
			{
				return GetColor(levelFile.GetElementsByTagName("BackgroundColor")[0]);
			}

			return backgroundColor;
		}

		public string[] GetSelectedModules()
		{
			if (!isLevelLoaded)
			{
				return FindSelectedModules(levelFile);
			}

			return modules;
		}

		public void LoadContentFiles(ContentManager content)
		{
			foreach (IDataDrivenFactory factory in LevelFileFactoryKey.Factories)
			{
				// Each factory is looked up by its FactoryID element; the separate ifs let one
				// factory that implements several interfaces receive textures, hitboxes and audio.
				XmlNode factoryNode = levelFile.GetElementsByTagName(factory.FactoryID)[0];

				if (factory is ITextureDrivenFactory)
				{
					string textureFile = factoryNode.Attributes["texturefile"].Value;
					FactoryLoader.LoadFactoryTextures(content, textureFile, (ITextureDrivenFactory) factory, factoryNode);
				}
				if (factory is IHitboxDrivenFactory)
				{
					FactoryLoader.LoadFactoryHitboxes((IHitboxDrivenFactory) factory, factoryNode);
				}
				if (factory is IAudioDrivenFactory)
				{
					FactoryLoader.LoadFactoryAudio(content, (IAudioDrivenFactory) factory, factoryNode);
				}
			}
		}

		public IGameObject[] GetGameObjects()
		{
			PreLoadLevel();
			return gameObjects;
		}

		public ILevelArt[] GetLevelArt()
		{
			PreLoadLevel();
			return levelArt;
		}

		public ITripwire[] GetTripwires()
		{
			PreLoadLevel();
			return tripwires;
		}

		public IDictionary<string, IDictionary<string, Point>> GetSublevels()
		{
			PreLoadLevel();
			return sublevels;
		}

		public void PreLoadLevel()
		{
			if (!isLevelLoaded)
			{
				isLevelLoaded = true;
				LoadLevel();
			}
		}

		public void ReloadLevel()
		{
			// Cached arrays are kept; only the flag changes, so the next object getter re-parses
			// and replaces them.
			isLevelLoaded = false;
		}

		private void LoadLevel()
		{
			List<IGameObject> gameObjects = new List<IGameObject>();
			List<ILevelArt> levelArt = new List<ILevelArt>();
			List<ITripwire> tripwires = new List<ITripwire>();

			levelSize = GetLevelDimensions(levelFile);
			playerPositions = GetPlayerPositions(levelFile);
			levelName = levelFile["level"].Attributes["name"].Value;
			// Sublevel entrance tripwires go into the list first, ahead of tripwires read from
			// object elements.
			sublevels = FindSublevels(levelFile, tripwires);
			backgroundColor = GetColor(levelFile.GetElementsByTagName("BackgroundColor")[0]);
			modules = FindSelectedModules(levelFile);

			foreach (string distinctLevelObject in LevelFileFactoryKey.LevelObjectTypes)
			{
				XmlNodeList xNodes = levelFile.GetElementsByTagName(distinctLevelObject);
				IDictionary<string, Func<Point, object>> factoryMethodMappings =
					LevelFileFactoryKey.FactoryMethodMappings[distinctLevelObject];

				foreach (XmlNode node in xNodes)
				{
					// Each object element carries x, y and type children, e.g. x 32 and y 64
					// become Point(32, 64) passed to the factory method mapped to the type text;
					// an unmapped type throws KeyNotFoundException.
					int X = int.Parse(node["x"].InnerText);
					int Y = int.Parse(node["y"].InnerText);

					object levelObject = factoryMethodMappings[node["type"].InnerText](new Point(X, Y));

					// IGameObject is tested first, so an object that is also art lands only in
					// game objects; anything else is cast to ITripwire, which throws if it is
					// neither.
					if (levelObject is IGameObject)
					{
						gameObjects.Add((IGameObject) levelObject);
					}
					else if (levelObject is ILevelArt)
					{
						levelArt.Add((ILevelArt) levelObject);
					}
					else
					{
						tripwires.Add((ITripwire) levelObject);
					}
				}
			}

			this.gameObjects = gameObjects.ToArray();
			this.levelArt = levelArt.ToArray();
			this.tripwires = tripwires.ToArray();
		}

		/// <summary>
		/// Each sublevel element needs a unique id and one child per FileKey.Sublevel.POINTS name
		/// with x and y attributes; "entrance" must be among them, because the transition tripwire
		/// is placed there.
		/// </summary>
		private static IDictionary<string, IDictionary<string, Point>> FindSublevels(XmlDocument levelFile, List<ITripwire> tripwireList)
		{
			IDictionary<string, IDictionary<string, Point>> sublevels = new Dictionary<string, IDictionary<string, Point>>();

			foreach (XmlNode sublevelNode in levelFile.GetElementsByTagName("sublevel"))
			{
				string sublevelID = sublevelNode.Attributes["id"].Value;
				sublevels.Add(sublevelID, new Dictionary<string, Point>() );

				foreach (string point in FileKey.Sublevel.POINTS)
				{
					sublevels[sublevelID].Add(point, FactoryLoader.GetXYAttributePoint(sublevelNode[point]));
				}

				tripwireList.Add(TripwireFactory.Instance.CreateDownPipeTransitionTripwire(sublevels[sublevelID]["entrance"], sublevelID));
			}

			return sublevels;
		}

		private static Point GetLevelDimensions(XmlDocument levelFile)
		{
			return FactoryLoader.GetWidthHeightAttributePoint(levelFile["level"]);
		}

		private static Point[] GetPlayerPositions(XmlDocument levelFile)
		{
			XmlNodeList playerNodes = levelFile.GetElementsByTagName("player");
			// Positions keep document order, so index i matches the player whose ordinal is i in
			// Level.BuildLevel.
			Point[] playerPositions = new Point[playerNodes.Count];

			int i = 0;
			foreach (XmlNode playerNode in playerNodes)
			{
				int X = int.Parse(playerNode["x"].InnerText);
				int Y = int.Parse(playerNode["y"].InnerText);

				playerPositions[i++] = new Point(X, Y);
			}
			return playerPositions;
		}

		private static Color GetColor(XmlNode colorNode)
		{
			int r = int.Parse(colorNode["r"].InnerText);
			int g = int.Parse(colorNode["g"].InnerText);
			int b = int.Parse(colorNode["b"].InnerText);

			return new Color(r, g, b);
		}

		private static string[] FindSelectedModules(XmlDocument levelFile)
		{
			List<string> modules = new List<string>();

			foreach (XmlNode sectionNode in levelFile.GetElementsByTagName("Modules"))
			{
				foreach (XmlNode moduleNode in sectionNode)
				{
					// Every child of each Modules element is read; its element name becomes the
					// module name, and its loaded attribute must be a bool string such as "true".
					if (bool.Parse(moduleNode.Attributes["loaded"].Value))
					{
						modules.Add(moduleNode.Name);
					}
				}
			}

			return modules.ToArray();
		}
	}
}
