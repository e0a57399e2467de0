namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to make Gollum pick up an item.
    /// </summary>
    internal class GollumGainItemCommand : ICommand
    {
        /// <summary>
        /// Item.
        /// </summary>
        private IItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumGainItemCommand"/> class.
        /// </summary>
        /// <param name="item">Item.</param>
        public GollumGainItemCommand(IItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Only the item's own Pickup runs; this command itself changes nothing on Gollum.
            item.Pickup();
        }
    }
}
