/*
 * Middle condition: Downgrade goes to the small transition and Upgrade to the rock-sling
 * transition, each by assigning Gollum.ConditionState, which also refreshes the sprite and hitbox.
 */
using Microsoft.Xna.Framework;
using HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    class HelmetGollumState : ConditionState
    {
        public HelmetGollumState(Gollum gollum) : base(gollum, GollumConditionStates.Helmet)
        {
        }

        public override void Downgrade()
        {
            Gollum.ConditionState = new SmallTransitionState(Gollum);
        }

        public override void Upgrade()
        {
            Gollum.ConditionState = new RockSlingTransitionState(Gollum);
        }
    }
}
