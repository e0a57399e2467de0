/*
 * Base for level modules that stores the owning level manager and its loader, and supplies empty
 * virtual Update, PreLevelBuildLoad and PostLevelBuildLoad hooks, so subclasses override only the
 * ones they need.
 */
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Levels.LevelLoading;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    internal class AbstractLevelModule : ILevelModule
    {
        public ILevelManager ParentLevel { get; }

        protected ILevelLoader ParentLevelLoader { get; }

        protected AbstractLevelModule(ILevelManager parentLevel, ILevelLoader levelLoader)
        {
            ParentLevel = parentLevel;
            ParentLevelLoader = levelLoader;
        }

        public virtual void Update(GameTime gameTime)
        { }

        public virtual void PreLevelBuildLoad()
        { }

        public virtual void PostLevelBuildLoad()
        { }
    }
}
