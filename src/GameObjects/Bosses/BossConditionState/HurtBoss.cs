/*
 * Hurt state that schedules Die after DEATH_TIMER; Die is virtual, so a subclass picks which dead
 * state follows.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class HurtBoss : BossConditionState
    {
        public HurtBoss(Boss boss) : base(boss, BossCondStates.Hurt)
        {
            TimeHelper.Instance.DoActionAfterTime(Die, BossUtility.BossTimer.DEATH_TIMER);
        }

        protected virtual void Die()
        {
            Boss.BossConditionState = new DeadBoss(Boss);
        }
    }
}
