/*
 * Left-moving state: ChangeDirection turns to moving right, Halt stops into halted-left, and Move
 * does nothing because the boss is already moving.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossMovementState
{
    class BossMovingLeft : BossMovementState
    {
        public BossMovingLeft(Boss boss) : base(boss, BossMoveState.LeftMoving)
        {
        }

        public override void ChangeDirection()
        {
            Boss.BossMovementState = new BossMovingRight(Boss);
        }

        public override void Halt()
        {
            Boss.BossMovementState = new BossHaltedLeft(Boss);
        }

        public override void Move()
        {
        }
    }
}
