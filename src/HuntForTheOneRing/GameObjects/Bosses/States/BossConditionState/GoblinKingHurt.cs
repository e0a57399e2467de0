namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingHurt : HurtBoss
    {
        public GoblinKingHurt(Boss boss) : base(boss)
        {
            TimeHelper.Instance.DoActionAfterTime(Die, 4);

            for (double i = 0; i < 3; i += .5)
            {
                TimeHelper.Instance.DoActionAfterTime(DyingAnimation, i);
            }
        }

        private void DyingAnimation()
        {
            Boss.ChangeDirection();
        }

        private void Die()
        {
            Boss.BossConditionState = new GoblinKingDead(Boss);
        }
    }
}
