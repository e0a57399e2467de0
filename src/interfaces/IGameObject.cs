/*
 * Base for game objects: updatable, drawable, rigid and collidable, with a sprite and methods that
 * force the position as a whole or on one axis.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    interface IGameObject: IUpdatable, IDrawable, IRigidBody, ICollidable
    {
        ISprite Sprite { get; }

        void ForcePosition(Vector2 position);
        void ForceXPosition(float newXPosition);
        void ForceYPosition(float newYPosition);
    }
}
