namespace HuntForTheOneRing.Commands
{
    using GameStates;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to hurt player one's Gollum: he shrinks, or dies when small.
    /// </summary>
    internal class GollumDowngradeCommand : ICommand
    {
        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            IGollum gollum = Game1.Instance.Players[PlayerIndex.One].Gollum;

            // A Gollum already shrinking takes no further hit, so overlapping collisions cost one
            // size.
            if (!gollum.IsDowngrading)
            {
                gollum.Downgrade();

                // The world freezes while Gollum changes size; a small Gollum dies instead and is not in transition.
                if (gollum.ConditionState.IsInTransition())
                {
                    // The transition state is given the current state to wrap.
                    Game1.Instance.gameState = new TransitionState(Game1.Instance.gameState);
                }
            }
        }
    }
}
