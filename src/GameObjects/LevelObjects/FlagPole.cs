/*
 * Pole that stays frozen: it starts idle, and because Active, Idle and UnFreeze keep LevelObject's
 * no-ops, no state change moves it.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.LevelObjects
{
    class FlagPole : LevelObject
    {
        public FlagPole(Interfaces.ISprite sprite, Point position, Point hitboxSize) : base(sprite, position, hitboxSize, new Physics.ConstantXVelocityPhysicsManager(0))
        {
            LevelObjectState = new IdleLevelObjectState(this);
        }

        public override void Freeze()
        {
            CanFall = false;
            BoundBottom(Position.Y);
            PhysicsManager.SetYVelocityBounds(0f);
        }
    }
}
