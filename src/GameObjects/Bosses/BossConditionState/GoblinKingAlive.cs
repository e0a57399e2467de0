/*
 * Alive state for the goblin king that swaps in goblin-king-specific special and hurt states
 * instead of the generic ones.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.GameStates;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingAlive : AliveBoss
    {
        public GoblinKingAlive(Boss boss) : base(boss)
        {
        }

        public override void SpecialPower()
        {
            AudioManager.Instance.PlayBark("bowserfire");
            Boss.BossConditionState = new GoblinKingSpecial(Boss);
        }

        public override void GetHurt()
        {
            // One hit awards GOBLINKING_SCORE to player one, enters the hurt state and starts the
            // boss end sequence; no IsNormal check is needed because this state is normal.
            new IncreasePlayerScore(BossUtility.BossScore.GOBLINKING_SCORE, Game1.Instance.Players[PlayerIndex.One], false).Execute();
            Boss.BossConditionState = new GoblinKingHurt(Boss);
            Game1.Instance.gameState = new BossEndSequence();
        }
    }
}
