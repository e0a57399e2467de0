/*
 * Lowest living condition: Downgrade kills Gollum by switching to the dead state, Upgrade starts
 * the helmet transition, and IsBig reports false.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class SmallGollumState : ConditionState
    {
        public SmallGollumState(Gollum gollum) : base(gollum, GollumConditionStates.Small)
        {
        }

        public override void Downgrade()
        {
            Gollum.ConditionState = new DeadGollumState(Gollum);
        }

        public override void Upgrade()
        {
            Gollum.ConditionState = new HelmetTransitionState(Gollum);
        }
        public override bool IsBig() => false;
    }
}
