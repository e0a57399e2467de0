/*
 * Base for level objects driven by a replaceable state object. Update runs the state first and
 * then the base update, so LevelObjectState has to be set before the first Update; subclasses set
 * it in their constructors.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Physics;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    abstract class LevelObject : BoundedGenericGameObject, ILevelObject
    {
        public ILevelObjectState LevelObjectState { get; set; }
        
        protected LevelObject(ISprite sprite, Point position, Point hitboxSize,IPhysicsManager physicsManager) : base(position.ToVector2(), hitboxSize, sprite,physicsManager)
        {
        }
 
        public virtual void Idle() { }

        public virtual void Active() { }

        public virtual void Freeze() { }

        public virtual void UnFreeze() { }

        public override void Update(GameTime gameTime)
        {
            LevelObjectState.Update(gameTime);
            base.Update(gameTime);
        }


    }
}
