/*
 * Level module that does nothing: every hook is empty and ParentLevel is null, so callers cannot
 * reach a parent through it.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    internal class NullLevelModule : ILevelModule
    {
        public ILevelManager ParentLevel => null;

        public void PostLevelBuildLoad()
        { }

        public void PreLevelBuildLoad()
        { }

        public void Update(GameTime gameTime)
        { }
    }
}
