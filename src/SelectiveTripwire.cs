/*
 * A selective tripwire that, after a successful trip, unregisters itself from the current level's
 * object manager so it leaves play.
 */
using System;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Tripwires
{
    internal class SelectiveTripwire : PersistentSelectiveTripwire
    {
        public SelectiveTripwire(Rectangle location, ICommand commandOnTrip, Type[] typesThatCanTrip)
            : base(location, commandOnTrip, typesThatCanTrip)
        {
            // Nothing special to do here...
        }

        public override bool Trip(ICollidable instigator)
        {
            bool tripped = base.Trip(instigator);
            if (tripped)
            {
                // The removal is queued, so it takes effect during the manager's next Update.
                Game1.Instance.Level.GameObjectManager.Unregister(this);
            }
            return tripped;
        }
    }
}
