/*
 * State in which a level object rests: entering it freezes the object, and Active moves it into
 * ActiveFlagState.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    class IdleLevelObjectState : LevelObjectState
    {
        public IdleLevelObjectState(LevelObject levelObject) : base(levelObject)
        {
            LevelObject.Freeze(); 
        }

        public override void Active()
        {
            LevelObject.LevelObjectState = new ActiveFlagState(LevelObject);
        }
    }
}
