using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Lights
{
    /// <summary>
    /// A light getter that returns a Vector2.
    /// </summary>
    /// <returns>Vector2</returns>
    internal delegate Vector2 PositionGetter();

    /// <summary>
    /// A getter that returns an ICamera.
    /// </summary>
    /// <returns>ICamera</returns>
    internal delegate Interfaces.ICamera CameraGetter();

    /// <summary>
    /// A class consisting of constants that describe the behaviour of different lightsources
    /// </summary>
    internal static class LightHelper
    {
        #region Attributes

        /// <summary>
        /// The constant with which to multiply to yield proper light strengths
        /// </summary>
        internal const float LIGHT_STRENGTH_PERCENTILE_MULTIPLIER = 100;

        #endregion

        #region Light Constants

        /// <summary>
        /// Read-only constants for the behaviour of the Player light
        /// </summary>
        internal readonly struct Player
        {
            /// <summary>
            /// The width of the Player light
            /// </summary>
            internal const float LIGHT_WIDTH = 64f;

            /// <summary>
            /// The height of the Player light
            /// </summary>
            internal const float LIGHT_HEIGHT = 32f;

            /// <summary>
            /// The strength of the Player light
            /// </summary>
            internal const float LIGHT_STRENGTH = 1f;

            /// <summary>
            /// The horizontal shift to the side of Gollum that the Player light should have
            /// </summary>
            internal const float LIGHT_HORIZONTAL_SHIFT = 24f;
        }

        /// <summary>
        /// Read-only constants for the behaviour of the Item lights
        /// </summary>
        internal readonly struct Item
        {
            /// <summary>
            /// The strength of the Item light
            /// </summary>
            internal const float LIGHT_STRENGTH = 1f;
        }

        /// <summary>
        /// Read-only constants for the behaviuor of the Campfire light
        /// </summary>
        internal readonly struct Campfire
        {
            /// <summary>
            /// The base strength of the Campfire -- i.e., its strength when a flicker is not occurring
            /// </summary>
            internal const float BASE_STRENGTH = 1f;

            /// <summary>
            /// The rate at which the Campfire flickers
            /// </summary>
            internal const float FLICKER_RATE = 0.2f;

            /// <summary>
            /// The amount by which the Campfire flickers 
            /// </summary>
            internal const float FLICKER_AMOUNT = 0.1f;

            /// <summary>
            /// The amount by which the Campfire's radius can vary on each flicker
            /// </summary>
            internal const float LIGHT_RADIUS_VARIANCE = 0.05f;

            /// <summary>
            /// The width of the Campfire light -- a multiple of the Campfire's width
            /// </summary>
            internal const float LIGHT_WIDTH_MULTIPLIER = 3f;

            /// <summary>
            /// The height of the Campfire light -- a multiple of the campfire's height
            /// </summary>
            internal const float LIGHT_HEIGHT_MULTIPLIER = 2f;
        }

        #endregion
    }
}
