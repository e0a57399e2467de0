/*
 * Layout, scale, timing and format constants for the heads-up display, including the start and end
 * sizes of the eye warning.
 */
using System;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.HeadsUpDisplay
{
    static class HudHelper
    {

        internal const int Y_MARGIN = 10;
        internal const int TALLY_SPRITE_SIZE = 16;
        internal const int SPRITE_OFFSET = 8;
        internal const int POINT_RISE_AMOUNT = -1;

        /// <summary>
        /// Fractions built from quarters, each a sixteenth past the start of one quarter: score is
        /// 0.0625, tally 0.3125, level name 0.5625 and timer 0.8125.
        /// </summary>
        internal const float TALLY_POS = 1 / 4f / 4 + 1 / 4f;
        internal const float TIMER_POS = 1 / 4f / 4 + 3 / 4f;
        internal const float SCORE_POS = 1 / 4f / 4;
        internal const float LEVEL_NAME_POS = 1 / 4f / 4 + 1 / 2f;

        internal const float POINT_AWARD_SCALE = 0.25f;
        internal const float HUD_COMP_SCALE = 0.5f;

        /// <summary>
        /// HURRY_TIME of 100 is a quarter of TOTAL_TIME of 400.
        /// </summary>
        internal const float HURRY_TIME = 100f;
        internal const float TOTAL_TIME = 400f;

        internal const double POINT_DESPAWN_TIME = 1; // seconds

        internal struct EyeWarning
        {
            internal const float END_WIDTH = 384; // Half of LoSWorld width - 1/4 of  smeagol width
            internal const float END_HEIGHT = 192; // Half of LoS height

            /// <summary>
            /// The start size is a third of the end size, 128 by 64 against 384 by 192.
            /// </summary>
            internal const float START_WIDTH = END_WIDTH / 3f;  
            internal const float START_HEIGHT = END_HEIGHT / 3f;

            internal static readonly Vector2 END_SIZE = new Vector2(END_WIDTH, END_HEIGHT);
            internal static readonly Vector2 START_SIZE = new Vector2(START_WIDTH, START_HEIGHT);

            internal const float DRAW_SPEED = 0.25f;
            internal const double WARNING_LENGTH = 1;
        }

        internal struct FormatStrings
        {
            /// <summary>
            /// D6 zero-pads the score, so 1200 shows as 001200 under GOLLUM; the fish tally shows 7
            /// as x07; the timer pads to three digits and right-aligns in four characters, so 95
            /// becomes " 095".
            /// </summary>
            internal const string PLAYER_SCORE = "GOLLUM\n{0:D6}";
            internal const string FISH_TALLY = "\n  x{0:D2}";
            internal const string TIMER = "TIME\n{0,4:D3}";
        }

    }
}
