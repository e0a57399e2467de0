/*
 * Wraps the previous state while Gollum is in transition: each frame it updates Gollum alone and,
 * once the transition ends, makes the previous state current again.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    internal class TransitionState : GameState
    {
        private IGameState PreviousState;
        public TransitionState(IGameState state)
        {
            PreviousState = state;
        }

        public override void Update(GameTime gameTime)
        {
            if (!Gollum.ConditionState.IsInTransition())
            {
                Game1.Instance.gameState = PreviousState;
            }
            Gollum.Update(gameTime);
        }
    }
}
