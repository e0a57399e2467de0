/*
 * Declares an Update call that receives the XNA framework's GameTime timing data.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    internal interface IUpdatable
    {
        void Update(GameTime gameTime);
    }
}
