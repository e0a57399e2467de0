/*
 * Special state that reverts to GoblinKingAlive after SPECIAL_DURATION; until then IsNormal is
 * false, so hits are ignored.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingSpecial : SpecialBoss
    {
        public GoblinKingSpecial(Boss boss) : base(boss)
        {
            TimeHelper.Instance.DoActionAfterTime(Reset, BossUtility.BossTimer.SPECIAL_DURATION);
        }

        private void Reset()
        {
            Boss.BossConditionState = new GoblinKingAlive(Boss);
        }
    }
}
