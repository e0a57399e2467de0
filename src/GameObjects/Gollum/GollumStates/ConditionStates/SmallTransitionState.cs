/*
 * Downgrade transition into the small condition: it marks the gollum as downgrading, zeroes its
 * vertical speed and plays the pipe sound, all after the base constructor has frozen its physics.
 */
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates
{
    class SmallTransitionState : TransitionConditionState
    {
        public SmallTransitionState(Gollum gollum) : base(gollum, GollumConditionStates.SmallTransition, new SmallGollumState(gollum))
        {
            this.Gollum.IsDowngrading = true;
            this.Gollum.SetYVelocityZero();
            AudioManager.Instance.PlayBark("pipe");
        }
    }
}
