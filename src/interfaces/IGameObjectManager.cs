/*
 * Updates and draws all game objects and, as an IObserver, receives notifications of any object
 * type.
 */
using System;

namespace HuntForTheOneRing.Interfaces
{
    interface IGameObjectManager: IUpdatable, IObserver<Object>
    {
        void DrawAll(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch);
    }
}
