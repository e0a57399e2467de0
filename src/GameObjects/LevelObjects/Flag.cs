/*
 * Flag that stays frozen until it is activated, then falls with a capped vertical speed for a
 * while before freezing again. It starts idle, and its Active and Idle calls go to the current
 * state, which drives Freeze and UnFreeze.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    class Flag : LevelObject
    {
        public Flag(Interfaces.ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new Physics.ConstantXVelocityPhysicsManager(0))
        {
            LevelObjectState = new IdleLevelObjectState(this);
        }

        public override void Active() => LevelObjectState.Active();

        public override void Idle() => LevelObjectState.Idle();

        public override void UnFreeze()
        {
            CanFall = true;
            PhysicsManager.SetYVelocityBounds(LevelObjectUtility.ValueLimit.FLAG_SPEED_LIMIT);
        }

        public override void Freeze()
        {
            CanFall = false;
            BoundBottom(Position.Y);
            PhysicsManager.SetYVelocityBounds(0f);
        }
    }
}
