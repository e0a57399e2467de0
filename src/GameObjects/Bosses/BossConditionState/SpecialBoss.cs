/*
 * Special condition; it keeps the base IsNormal of false, so it ignores GetHurt.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class SpecialBoss : BossConditionState
    {
        public SpecialBoss(Boss boss) : base(boss, BossCondStates.Special)
        {
        }
    }
}
