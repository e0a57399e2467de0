/*
 * A persistent tripwire that fires only when the instigator's runtime type is assignable to one of
 * the listed types and the TripConditions delegate accepts it.
 */
using System;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Tripwires
{
    internal class PersistentConditionalSelectiveTripwire : PersistentTripwire
    {
        private readonly TripConditions conditionsToMeet;
        private readonly Type[] typesThatCanTrip;

        public PersistentConditionalSelectiveTripwire(Rectangle location, ICommand commandOnTrip,
            TripConditions conditions, Type[] typesThatCanTrip)
            : base(location, commandOnTrip)
        {
            conditionsToMeet = conditions;
            this.typesThatCanTrip = typesThatCanTrip;
        }

        public override bool Trip(ICollidable instigator)
        {
            Type collideableType = instigator.GetType();
            foreach (Type type in typesThatCanTrip)
            {
                // The condition is checked for each matching type, so it may run more than once.
                // The first type where both tests hold trips the base tripwire and returns its
                // result.
                if (type.IsAssignableFrom(collideableType) && conditionsToMeet(instigator))
                {
                    return base.Trip(instigator);
                }
            }

            return false;
        }
    }
}
