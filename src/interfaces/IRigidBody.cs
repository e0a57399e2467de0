using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    internal interface IRigidBody
    {
        /// <summary>
        /// Settable, so physics code can move the body by writing Position.
        /// </summary>
        Vector2 Position { get; set; }
    }
}
