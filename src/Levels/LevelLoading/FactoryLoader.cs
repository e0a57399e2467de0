/*
 * Reads one factory's XML element and links the parsed textures, hitbox sizes and audio into that
 * factory. Each loader walks the IDs the factory declares, looks up a child element of the same
 * name and builds a dictionary keyed by ID. Textures and hitboxes fall back to a null texture
 * manager or a zero size when the child is absent, while audio has no fallback. The point helpers
 * parse pairs of integer attributes and are shared with the level loader.
 */
namespace HuntForTheOneRing.Levels.LevelLoading
{
	using System.Collections.Generic;
	using System.Xml;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Audio;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework.Media;
	using HuntForTheOneRing.Interfaces;
	using HuntForTheOneRing.TextureManagement;
	using HuntForTheOneRing.Factories;

	static internal class FactoryLoader
	{
		public static void LoadFactoryTextures(ContentManager content, string textureFile, ITextureDrivenFactory factory, XmlNode factoryNode)
		{
			// All of this factory's texture managers cut their frames from this one sheet.
			Texture2D texture = content.Load<Texture2D>(textureFile);
			IDictionary<string, ITextureManager> textureManagers = new Dictionary<string, ITextureManager>();

			foreach (string textureID in factory.TextureIDs)
			{
				if (factoryNode[textureID] != null)
				{
					XmlElement textureNode = factoryNode[textureID]["texture"];
					Point XY = GetXYAttributePoint(textureNode);
					Point WH = GetWidthHeightAttributePoint(textureNode);
					int rows = int.Parse(textureNode.Attributes["rows"].Value);
					int cols = int.Parse(textureNode.Attributes["cols"].Value);
					// Only presence counts, so colfirst="false" still selects column-first order.
					bool colFirst = textureNode.Attributes.GetNamedItem("colfirst") != null;

					// Add throws if the factory declares the same ID twice.
					textureManagers.Add(textureID,
						TextureManagerFactory.CreateManager(
							texture, new Rectangle(XY, WH), cols, rows, colFirst));
				}
				else
				{
					textureManagers.Add(textureID, new NullTextureManager());
				}
			}

			factory.LinkTextures(textureManagers);
		}

		public static void LoadFactoryHitboxes(IHitboxDrivenFactory factory, XmlNode factoryNode)
		{
			IDictionary<string, Point> hitboxSizes = new Dictionary<string, Point>();

			foreach (string hitboxID in factory.HitboxSizeIDs)
			{
				if (factoryNode[hitboxID] != null)
				{
					XmlNode hitboxNode = factoryNode[hitboxID]["hitbox"];
					hitboxSizes.Add(hitboxID, GetWidthHeightAttributePoint(hitboxNode));
				}
				else
				{
					hitboxSizes.Add(hitboxID, new Point(0, 0));
				}
			}

			factory.LinkHitboxSizes(hitboxSizes);
		}

		public static void LoadFactoryAudio(ContentManager content, IAudioDrivenFactory factory, XmlNode factoryNode)
		{
			IDictionary<string, Song> songs = new Dictionary<string, Song>();
			IDictionary<string, SoundEffect> soundEffects = new Dictionary<string, SoundEffect>();

			foreach (string audioID in factory.AudioIDs)
			{
				// Every declared audio ID needs a child with file and type attributes; any type
				// value other than "song" loads as a sound effect.
				string soundFile = factoryNode[audioID].Attributes["file"].Value;

				if (factoryNode[audioID].Attributes["type"].Value == "song")
				{
					songs.Add(audioID, content.Load<Song>(soundFile));
				}
				else
				{
					soundEffects.Add(audioID, content.Load<SoundEffect>(soundFile));
				}
			}

			factory.LinkSongs(songs);
			factory.LinkSoundEffects(soundEffects);
		}

		public static Point GetXYAttributePoint(XmlNode pointNode)
		{
			return GetAttributePoint(pointNode, "x", "y");
		}

		public static Point GetWidthHeightAttributePoint(XmlNode pointNode)
		{
			return GetAttributePoint(pointNode, "width", "height");
		}

		/// <summary>
		/// For example x="12" y="40" gives (12, 40); non-integer text makes int.Parse throw.
		/// </summary>
		private static Point GetAttributePoint(XmlNode pointNode, string xTag, string yTag)
		{
			return new Point(
				int.Parse(pointNode.Attributes[xTag].Value),
				int.Parse(pointNode.Attributes[yTag].Value));
		}
	}
}
