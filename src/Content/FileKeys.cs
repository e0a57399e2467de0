/*
 * Named keys, file paths and counts used when reading level data, grouped into nested structs by
 * topic: sublevel points, audio, colors, factory IDs, level files, modules, rectangles and
 * textures.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Content
{
    static class FileKey
    {
        internal const string HITBOX_ATTRIBUTE = "hitbox";
        internal const string LEVEL_ATTRIBUTE = "level";
        internal const string LEVEL_NAME = "name";
        internal const string PLAYER_ATTRIBUTE = "player";
        internal const string TYPE_ATTRIBUTE = "type";
        internal const string STATE_SEPARATOR = "-";

        internal const string LEVEL_BACKGROUND_COLOR = "BackgroundColor";

        internal const int DARKNESS_TEXTURE_COUNT = 19;
        internal const string DARKNESS_ID_PREFIX = "transparency";

        internal struct Sublevel
        {
            internal const string ID = "id";
            internal const string TAG = "sublevel";
            internal const string ENTRANCE = "entrance";
            internal const string EXIT = "exit";
            internal const string LOCATION = "location";
            internal const string CAMERA = "camera";
            internal const string CAMERA_EXIT = "camera-exit";

            /// <summary>
            /// Lists the five sublevel point names in a fixed order: entrance, location, camera,
            /// exit, camera-exit. C# arrays cannot be const, so this is a static field, and its
            /// elements can still be reassigned at run time.
            /// </summary>
            internal static string[] POINTS = { ENTRANCE, LOCATION, CAMERA, EXIT, CAMERA_EXIT };
        }

        internal struct Audio
        {
            internal const string AUDIO_FILE = "file";
            internal const string AUDIO_TYPE_SONG = "song";
        }

        /// <summary>
        /// Single-letter keys for the red, green and blue channel values of a color.
        /// </summary>
        internal struct Color
        {
            internal const string R = "r";
            internal const string G = "g";
            internal const string B = "b";
        }

        /// <summary>
        /// One identifier string per factory kind, all lowercase with no separators.
        /// </summary>
        internal struct FactoryIDS
        {
            internal const string ITEM_FACTORY_ID = "itemfactory";
            internal const string PROJECTILE_FACTORY_ID = "projectilefactory";
            internal const string BLOCK_FACTORY_ID = "blockfactory";
            internal const string ENEMY_FACTORY_ID = "enemyfactory";
            internal const string ART_FACTORY_ID = "artfactory";
            internal const string GOLLUM_FACTORY_ID = "gollumfactory";
            internal const string TRIPWIRE_FACTORY_ID = "tripwirefactory";
            internal const string AUDIO_FACTORY_ID = "audiofactory";
            internal const string LEVEL_OBJECT_FACTORY_ID = "levelobjectfactory";
            internal const string DARKNESS_FACTORY_ID = "darknessfactory";
            internal const string BOSS_FACTORY_ID = "bossfactory";
            internal const string FOREGROUND_FACTORY_ID = "foregroundfactory";
            internal const string PARTICLE_FACTORY_ID = "particlefactory";

        }

        internal struct Levels
        {
            /// <summary>
            /// Relative folder path; the verbatim @ strings keep the backslashes literal, and the
            /// level paths below are joined to it at compile time, so WORLD_1_1 is
            /// Content\Levels\world-1-1.xml.
            /// </summary>
            internal const string LEVEL_FOLDER = @"Content\Levels\";
            internal const string NIGHT_WORLD_1_1 = LEVEL_FOLDER + @"nightmare-world-1-1.xml";
            internal const string WORLD_1_1 =  LEVEL_FOLDER + @"world-1-1.xml";
            internal const string BOSS_LEVEL = LEVEL_FOLDER + @"boss-level.xml";

            /// <summary>
            /// Folder and wildcard pattern for custom levels; "*.xml" matches any file name ending
            /// in .xml.
            /// </summary>
            internal const string CUSTOM_LEVEL_FOLDER = @"Content\CustomLevels\";
            internal const string SUPPORTED_FILES = "*.xml";
        }

        internal struct Modules
        {
            internal const string ID = "Modules";
            internal const string LOADED = "loaded";
            internal const string NIGHTTIME = "NightTime";
            internal const string NIGHTMARE = "NightmareMode";
            internal const string STORMING = "Storming";
            internal const string CENTER_CAMERA = "HorizontalAliginingScreen";
        }

        internal struct RectangleAttributes
        {
            /// <summary>
            /// Keys for a rectangle's size and position, read as separate width, height, x and y
            /// values.
            /// </summary>
            internal const string WIDTH = "width";
            internal const string HEIGHT = "height";
            internal const string X = "x";
            internal const string Y = "y";
        }

        internal struct TextureAttributes
        {
            /// <summary>
            /// FILE and ATTRIBUTE are separate keys, "texturefile" and "texture", kept beside the
            /// row count, column count and column-ordering keys.
            /// </summary>
            internal const string FILE = "texturefile";
            internal const string ATTRIBUTE = "texture";
            internal const string ROW_COUNT = "rows";
            internal const string COL_COUNT = "cols";
            internal const string COL_ORDERING = "colfirst";
        }

    }
}
