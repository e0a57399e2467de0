/*
 * Constants for the game-state screens: cutscene timings, Gollum's movement and lives, positions
 * for text and Gollum, score per unit of remaining time, and the display strings and text scales.
 * The string constants use System.String, which is why System is imported.
 */
using System;

namespace HuntForTheOneRing.GameStates
{
    static class GameStateUtility
    {
        internal struct CutsceneTimer
        {
            internal const float DYING_TIME = 1.6f;
            internal const float END_SCREEN_TIME = 3;
            internal const float DEATH_SCREEN_TIME = 2;
            /// <summary>
            /// At 1.5 this falls just before DYING_TIME of 1.6.
            /// </summary>
            internal const float SOUND_TRIGGER = 1.5f;
            internal const int FLAG_TIMER = 0;
            internal const int FLAG_TIMER_INC = 5;
        }

        internal struct GollumData
        {
            internal const float GOLLUM_MOVE_VALUE = 0.5f;
            internal const int GOLLUM_SHIFT = 2;
            internal const int MIN_LIVES = 1;
            internal const int ORIGINAL_LIVES = 3;
        }

        internal struct PositionData
        {
            internal const int GAME_OVER_OR_WON_Y = 60;
            internal const int RETRY_OR_QUIT_Y = 140;
            internal const int LEVEL_NAME_Y = 170;
            internal const int DEATH_SCREEN_LEVEL_NAME_HEIGHT = 60;
            internal const int GOLLUM_X = 300;
            internal const int GOLLUM_Y = 140;
            internal const int REMAINING_LIFE_HEIGHT = 120;
            internal const int SHIFT_VALUE = 16;
            internal const int FLAG_SHIFT_VALUE = 8;
            internal const int PAUSE_TEXT_HEIGHT = 80;
        }

        internal struct Score
        {
            internal const int TIMER_SCORE = 250;
        }

        internal struct StringData
        {
            internal const float SMALL_SCALE = 0.8f;
            internal const float LARGE_SCALE = 1.5f;

            internal const String GOLLUM_CONDITION = "Small";
            internal const String GOLLUM_MOVEMENT = "RightIdle";

            /// <summary>
            /// Pads lives to two digits: 3 lives becomes "X 03", and 12 becomes "X 12".
            /// </summary>
            internal const String REMAINING_LIVES_FORMAT = "X {0:D2}";
            internal const String WORLD_NAME = "World 1-1";
            internal const String THE_END = "The End";
            internal const String ESC_TO_QUIT = "Press ESCAPE to quit";
            internal const String GAME_OVER = "GAME OVER";
            internal const String ESC_TO_RETRY = "Press ESCAPE to retry";
            internal const String PAUSE_STRING = "PAUSED";
            internal const String FORMATTED_LEVEL_NAME_DELIMITER = " ";



        }

    }
}
