/*
 * Declares a bool delegate over a collidable instigator, matching the signature of ITripwire.Trip.
 */
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.Tripwires
{
    internal delegate bool TripConditions(ICollidable instigator);
}
