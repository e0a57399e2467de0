namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingSpecial : SpecialBoss
    {
        public GoblinKingSpecial(Boss boss) : base(boss)
        {
            TimeHelper.Instance.DoActionAfterTime(Reset, 4);
        }

        private void Reset()
        {
            Boss.BossConditionState = new GoblinKingAlive(Boss);
        }
    }
}
