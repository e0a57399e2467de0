namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class HurtBoss : BossConditionState
    {
        public HurtBoss(Boss boss) : base(boss, BossCondStates.Alive)
        {
            TimeHelper.Instance.DoActionAfterTime(Die, 4);
        }

        private void Die()
        {
            Boss.BossConditionState = new DeadBoss(Boss);
        }
    }
}
