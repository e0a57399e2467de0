/*
 * Base for level object states: it keeps the owning object, and every action does nothing by
 * default, so a state reacts only to what it overrides.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    abstract class LevelObjectState : ILevelObjectState
    {
        protected LevelObject LevelObject;
        protected LevelObjectState(LevelObject levelObject)
        {
            LevelObject = levelObject;
        }

        public virtual void Active() { }

        public virtual void Idle() { }

        public virtual void Update(GameTime gameTime) { }
    }
}
