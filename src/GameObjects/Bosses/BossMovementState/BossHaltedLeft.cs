/*
 * Stationary left-facing movement state: Move starts moving left, ChangeDirection turns to
 * halted-right and Halt does nothing. It faces left because the base IsLookingRight returns false.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossMovementState
{
    class BossHaltedLeft : BossMovementState
    {
        public BossHaltedLeft(Boss boss) : base(boss, BossMoveState.LeftHalt)
        {
        }

        public override void ChangeDirection()
        {
            Boss.BossMovementState = new BossHaltedRight(Boss);
        }

        public override void Halt()
        {
        }

        public override void Move()
        {
            Boss.BossMovementState = new BossMovingLeft(Boss);
        }
    }
}
