/*
 * Stationary right-facing movement state: Move starts moving right, ChangeDirection turns to
 * halted-left and Halt does nothing. IsLookingRight returns true, so Boss.Move picks a positive
 * speed.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossMovementState
{
    class BossHaltedRight : BossMovementState
    {
        public BossHaltedRight(Boss boss) : base(boss, BossMoveState.RightHalt)
        {
        }

        public override void ChangeDirection()
        {
            Boss.BossMovementState = new BossHaltedLeft(Boss);
        }

        public override void Halt()
        {
        }

        public override void Move()
        {
            Boss.BossMovementState = new BossMovingRight(Boss);
        }

        public override bool IsLookingRight()
        {
            return true;
        }
    }
}
