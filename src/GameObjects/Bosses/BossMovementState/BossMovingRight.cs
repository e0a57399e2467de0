/*
 * Right-moving state: ChangeDirection turns to moving left, Halt stops into halted-right and Move
 * does nothing. IsLookingRight returns true, so Boss.Move keeps a positive speed.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossMovementState
{
    class BossMovingRight : BossMovementState
    {
        public BossMovingRight(Boss boss) : base(boss, BossMoveState.RightMoving)
        {
        }

        public override void ChangeDirection()
        {
            Boss.BossMovementState = new BossMovingLeft(Boss);
        }

        public override void Halt()
        {
            Boss.BossMovementState = new BossHaltedRight(Boss);
        }

        public override void Move()
        {
        }

        public override bool IsLookingRight()
        {
            return true;
        }
    }
}
