/*
 * A persistent tripwire that fires only for instigators whose runtime type is assignable to one of
 * the listed types. Any other collidable returns false and runs no command.
 */
using System;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Tripwires
{
    internal class PersistentSelectiveTripwire : PersistentTripwire
    {
        private readonly Type[] typesThatCanTrip;

        public PersistentSelectiveTripwire(Rectangle location, ICommand commandOnTrip, Type[] typesThatCanTrip)
            : base(location, commandOnTrip)
        {
            this.typesThatCanTrip = typesThatCanTrip;
        }

        public override bool Trip(ICollidable instigator)
        {
            Type collideableType = instigator.GetType();
            // With an empty type array, the tripwire never trips.
            foreach (Type type in typesThatCanTrip)
            {
                if (type.IsAssignableFrom(collideableType))
                {
                    return base.Trip(instigator);
                }
            }

            return false;
        }
    }
}
