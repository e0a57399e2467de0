/*
 * Timed condition state between two conditions. It freezes the gollum by swapping in a null
 * physics manager and counts down TRANSITION_TIME seconds. It then restores the saved physics
 * manager and installs the end condition state.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates.ConditionStates
{
    abstract class TransitionConditionState : ConditionState
    {
        protected float transitionTime;
        protected HuntForTheOneRing.Physics.IPhysicsManager storedManager;
        private readonly Interfaces.IGollumConditionState endTransitionState;

        protected TransitionConditionState(Gollum gollum, GollumConditionStates transitionState,
            Interfaces.IGollumConditionState endConditionState ): base(gollum, transitionState)
        {
            transitionTime = GollumSettings.TRANSITION_TIME;
            endTransitionState = endConditionState;
            // The live manager is saved and has X drag applied before the null manager replaces
            // it; that same object is restored at the end.
            storedManager = this.Gollum.PhysicsManager;
            this.Gollum.PhysicsManager.ApplyXDrag();
            this.Gollum.PhysicsManager = new HuntForTheOneRing.Physics.NullPhysicsManager();
        }
             
        public override bool IsInTransition()
        {
            return true;
        }

        public override void Update(GameTime gameTime)
        {
            transitionTime -= (float) gameTime.ElapsedGameTime.TotalSeconds;

            // The test is strictly below zero, so the swap happens on the first frame whose total
            // elapsed time exceeds TRANSITION_TIME.
            if (transitionTime < 0f)
            {
                this.Gollum.PhysicsManager = storedManager;
                this.Gollum.ConditionState = endTransitionState;
            }
            base.Update(gameTime);
        }
    }
}
