namespace HuntForTheOneRing.Commands
{
    using Interfaces;

    /// <summary>
    /// A command to trip a tripwire that something collided with.
    /// </summary>
    internal class TripTripwire : ICommand
    {
        /// <summary>
        /// Tripwire.
        /// </summary>
        private readonly ITripwire tripwire;

        /// <summary>
        /// The collidable that entered the tripwire.
        /// </summary>
        private readonly ICollidable instigator;

        /// <summary>
        /// Initializes a new instance of the <see cref="TripTripwire"/> class.
        /// </summary>
        /// <param name="tripwire">Tripwire.</param>
        /// <param name="instigator">The collidable that entered the tripwire.</param>
        public TripTripwire(ITripwire tripwire, ICollidable instigator)
        {
            this.tripwire = tripwire;
            this.instigator = instigator;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The fields are readonly, so every call trips the same tripwire with the same
            // instigator.
            tripwire.Trip(instigator);
        }
    }
}
