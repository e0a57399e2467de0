using System.Reflection;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Tripwires
{
    internal class PersistentTripwire : ITripwire
    {
        private ICommand commandOnTrip;

        /// Implements the <see cref="HuntForTheOneRing.Interfaces.ICollidable.Hitbox"/> property.
        /// <value>A rectangle representing the hitbox of this object.</value>
        public Rectangle Hitbox { get; }

        /// Initializes a new instance of the <see cref="PersistentTripwire"/> class.
        /// <param name="location">The location of this tripwire.</param>
        /// <param name="commandOnTrip">The command to execute when this tripwire is tripped.</param>
        public PersistentTripwire(Rectangle location, ICommand commandOnTrip)
        {
            this.commandOnTrip = commandOnTrip;
            Hitbox = location;
        }

        /// Trips this tripwire.
        /// <param name="instigator">The collidable that caused this tripwire to be trippped.</param>
        /// <returns>Whether or not this tripwire was tripped.</returns>
        public virtual bool Trip(ICollidable instigator)
        {
            // If the command's first public constructor takes one parameter the instigator fits, a
            // new command bound to the instigator replaces the stored one and is kept for later
            // trips. Otherwise the stored command runs unchanged.
            ConstructorInfo info = commandOnTrip.GetType().GetConstructors()[0];
            if (info.GetParameters().Length == 1 &&
                info.GetParameters()[0].ParameterType.IsAssignableFrom(instigator.GetType()))
            {
                commandOnTrip = (ICommand) info.Invoke(new object[] {instigator});
            }

            // Always reports tripped once it gets here.
            commandOnTrip.Execute();
            return true;
        }
    }
}
