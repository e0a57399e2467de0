/*
 * Transition into the helmet condition that plays a power-up sound; the end state object is built
 * when the transition starts.
 */
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates
{
    class HelmetTransitionState : TransitionConditionState
    {
        public HelmetTransitionState(Gollum gollum) : base(gollum, GollumConditionStates.HelmetTransition, new HelmetGollumState(gollum))
        {
            AudioManager.Instance.PlayBark("powerup");
        }
    }
}
