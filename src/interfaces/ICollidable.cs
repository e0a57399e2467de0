/*
 * Anything with a rectangular hitbox that collision code can test.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    interface ICollidable
    {

        Rectangle Hitbox { get; }

    }
}
