/*
 * Dead condition that runs the end-screen transition command after a delay of 1 in TimeHelper's
 * units.
 */
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class DeadBoss : BossConditionState
    {
        public DeadBoss(Boss boss) : base(boss, BossCondStates.Dead)
        {
            TimeHelper.Instance.DoActionAfterTime(EndGame,1);
        }

        private void EndGame()
        {
            new EndScreenTransition().Execute();
        }
    }
}
