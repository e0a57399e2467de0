/*
 * Constants shared by the title, settings and custom level screens: texts, button layout, sprite
 * sheet regions, and the volume and screen size ranges. Screen dimensions are an entry of
 * SCREEN_SIZES multiplied by the 5:3 aspect ratio.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.TitleScreen
{
    internal static class TitleScreenHelper
    {
        internal const string CONTENT_FILE = "TitleScreen";

        internal const string TITLE = "Hunt for the One Ring";
        internal const int TITLE_HEIGHT = 4;

        /// <summary>
        /// Number of volume steps above zero; the volume ranges over 0 to 10.
        /// </summary>
        internal const int INDEXABLE_VOLUMES = 10;
        internal const int ASPECT_RATIO_WIDTH = 5;
        internal const int ASPECT_RATIO_HEIGHT = 3;

        /// <summary>
        /// Index i gives 5 * 80 * (i + 1) by 3 * 80 * (i + 1), from 400 x 240 up to 2800 x 1680.
        /// Settings divides the width by 5 * SCREEN_SIZES[0] to recover the index, so entries must
        /// stay multiples of the first.
        /// </summary>
        internal static readonly int[] SCREEN_SIZES = { 80, 2*80, 3*80, 4*80, 5*80, 6*80, 7*80 };
        /// <summary>
        /// Order must match Settings.defaultControls and its six button positions.
        /// </summary>
        internal static readonly string[] SMALL_BUTTONS = { "Jump", "Run", "Pause", "Left", "Right", "Crouch" };

        /// <summary>
        /// Unselected button image at the top-left of the sheet.
        /// </summary>
        internal struct UnselectedButton
        {
            internal const int X = 0;
            internal const int Y = 0;
            internal const int WIDTH = 112;
            internal const int HEIGHT = 48;
            internal const int COL = 1;
            internal const int ROW = 1;
            internal static Rectangle BOUNDS = new Rectangle(X, Y, WIDTH, HEIGHT);
        }

        /// <summary>
        /// Selected button image directly below the unselected one, 48 pixels down.
        /// </summary>
        internal struct SelectedButton
        {
            internal const int X = 0;
            internal const int Y = 48;
            internal const int WIDTH = 112;
            internal const int HEIGHT = 48;
            internal const int COL = 1;
            internal const int ROW = 1;
            internal static Rectangle BOUNDS = new Rectangle(X, Y, WIDTH, HEIGHT);
        }

        /// <summary>
        /// Background region to the right of the 112-pixel button column.
        /// </summary>
        internal struct Backgrounds
        {
            internal const int X = 112;
            internal const int Y = 0;
            internal const int WIDTH = 800;
            internal const int HEIGHT = 480;
            internal const int COL = 2;
            internal const int ROW = 2;
            internal static Rectangle BOUNDS = new Rectangle(X, Y, WIDTH, HEIGHT);
        }

        internal struct ButtonNames
        {
            internal const string NORMAL = "Normal";
            internal const string NIGHTMARE = "Nightmare";
            internal const string SETTINGS = "Settings";
            internal const string QUIT = "Quit";

            internal const string EXIT = "Exit";
        }

        /// <summary>
        /// WIDTH and HEIGHT are the default size of a TitleScreenButton placed by a point; the
        /// small control rows are 30 pixels apart.
        /// </summary>
        internal struct Buttons
        {
            internal const int SPACING = 40;
            internal const int START_HEIGHT = 50;
            internal const int WIDTH = 112;
            internal const int HEIGHT = 48;

            internal const int SMALL_PADDING = 20;
            internal const int SMALL_BUTTON_HEIGHT_1 = 30;
            internal const int SMALL_BUTTON_HEIGHT_2 = 60;
            internal const int SMALL_BUTTON_HEIGHT_3 = 90;

            internal const float SMALL_BUTTON_SCALE = 1.5f;
        }

        internal struct LargeButton
        {
            /// <summary>
            /// 336 pixels wide; the rows below are 28 pixels apart, leaving a 4-pixel gap between
            /// 32-pixel buttons.
            /// </summary>
            internal const int WIDTH = 3 * Buttons.WIDTH;
            internal const int HEIGHT = 32;
            internal static readonly Point SIZE = new Point(WIDTH, HEIGHT);
            internal const int Y_1 = 120;
            internal const int Y_2 = 148;
            internal const int Y_3 = 176;
            internal const int Y_4 = 204;
        }

        /// <summary>
        /// -1 can never be an index into the controls array, so it marks that no rebinding is
        /// pending.
        /// </summary>
        internal const int KEY_CHANGE_DEFAULT = -1;
        internal const string SEPARATORS = " ";
        /// <summary>
        /// {0} takes the volume step.
        /// </summary>
        internal const string VOLUME_BUTTON_TEXT = "Volume  {0}";
        /// <summary>
        /// {0} and {1} take the width and height.
        /// </summary>
        internal const string SCREEN_SIZE_BUTTON_TEXT = "Screen size  {0} x {1}";
        internal const string CUSTOM_LEVEL_TEXT = "Load custom level";

        internal struct CustomLevel
        {
            /// <summary>
            /// At most four level buttons; while scrolling, the selection is kept in slot 2.
            /// </summary>
            internal const int PREFERRED_BUTTON_COUNT = 4;
            internal const int PREFERRED_BUTTON_INDEX = 2;
        }

        internal const string SELECT_CUSTOM_LEVEL_TEXT = "Select custom level";
        internal const string SAVE_EXIT_BUTTON_TEXT = "Save and Exit";
    }
}
