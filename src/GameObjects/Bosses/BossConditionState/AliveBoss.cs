/*
 * Alive condition whose IsNormal returns true, so the base GetHurt transition is allowed.
 */
namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class AliveBoss : BossConditionState
    {
        public AliveBoss(Boss boss) : base(boss, BossCondStates.Alive)
        {
        }

        public override bool IsNormal()
        {
            return true;
        }
    }
}
