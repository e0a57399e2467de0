/*
 * Condition that allows shooting; Downgrade plays a sound and drops straight to the small
 * transition, and Upgrade keeps the inherited no-op.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class RockSlingGollumState : ConditionState
    {
        public RockSlingGollumState(Gollum gollum) : base(gollum, GollumConditionStates.RockSling)
        {
        }

        public override bool CanShoot() => true;

        public override void Downgrade()
        {
            AudioManager.Instance.PlayBark("pipe");
            Gollum.ConditionState = new SmallTransitionState(Gollum);
        }
    }
}
