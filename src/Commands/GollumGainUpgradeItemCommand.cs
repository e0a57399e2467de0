namespace HuntForTheOneRing.Commands
{
    using GameStates;
    using Interfaces;

    /// <summary>
    /// A command to make Gollum pick up a power-up item and grow.
    /// </summary>
    internal class GollumGainUpgradeItemCommand : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Item.
        /// </summary>
        private IItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumGainUpgradeItemCommand"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="item">Item.</param>
        public GollumGainUpgradeItemCommand(IGollum gollum, IItem item)
        {
            this.gollum = gollum;
            this.item = item;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Pickup happens first and happens even when Gollum is already at his biggest size.
            item.Pickup();
            gollum.Upgrade();

            // The world freezes while Gollum changes size; a Gollum already at his biggest does not change.
            if (gollum.ConditionState.IsInTransition())
            {
                // The transition state is given the current state to wrap.
                Game1.Instance.gameState = new TransitionState(Game1.Instance.gameState);
            }
        }
    }
}
