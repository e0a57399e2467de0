/*
 * State in which a level object falls: entering it unfreezes the object. After
 * FLAG_ACTIVE_DURATION seconds of updates, or on an Idle call, it hands over to the idle state,
 * which freezes the object where it is.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    class ActiveFlagState : LevelObjectState
    {
        float animationTimer;
        public ActiveFlagState(LevelObject levelObject) : base(levelObject) 
        {
            animationTimer = 0;
            LevelObject.UnFreeze();
        }

        public override void Idle()
        {
            LevelObject.LevelObjectState = new IdleLevelObjectState(LevelObject);
        }

        public override void Update(GameTime gameTime)
        {
            animationTimer += (float) gameTime.ElapsedGameTime.TotalSeconds;
            if (animationTimer > LevelObjectUtility.ObjectTimer.FLAG_ACTIVE_DURATION)
            {
                LevelObject.LevelObjectState = new IdleLevelObjectState(LevelObject);
            }
            base.Update(gameTime);
        }
    }
}
