/*
 * Hurt state that flips the boss's direction at fixed intervals during DEATH_SPIN_TIME, and whose
 * overridden Die leads to GoblinKingDead.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingHurt : HurtBoss
    {
        public GoblinKingHurt(Boss boss) : base(boss)
        {
            // With a spin time of 1 and an interval of 0.25, this schedules flips at 0, 0.25, 0.5
            // and 0.75.
            for (double i = 0; i < BossUtility.BossData.DEATH_SPIN_TIME; i += BossUtility.BossData.DEATH_SPIN_INTERVAL)
            {
                TimeHelper.Instance.DoActionAfterTime(DyingAnimation, i);
            }
        }

        private void DyingAnimation()
        {
            Boss.ChangeDirection();
        }

        protected override void Die()
        {
            Boss.BossConditionState = new GoblinKingDead(Boss);
        }
    }
}
