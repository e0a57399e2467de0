/*
 * Singleton that builds tripwires, each made of a hitbox rectangle, a command to run, and the
 * object types that may trigger it. Hitbox sizes are not known at construction. The owner reads
 * HitboxSizeIDs, which are the Tripwires enum names, and supplies matching sizes through
 * LinkHitboxSizes. That must happen before any instance Create method runs, since each one indexes
 * the linked map by enum name. The static spawner-delay tripwire takes a full rectangle instead
 * and needs no link.
 */
namespace HuntForTheOneRing.Factories
{
    using Commands;
    using Commands.TripwireCommands;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using System;
    using System.Collections.Generic;
    using Tripwires;

    internal class TripwireFactory : IHitboxDrivenFactory
    {
        /// <summary>
        /// Properties to make life easier for Tiled level designer. DO NOT CHANGE CAPITALISATION.
        /// </summary>
        private enum Tripwires
        {
            DownPipeTransition,
            SidewaysPipeTransition,
            Instakill,
            Flagpole,
            CastleTransition,
        }

        public static TripwireFactory Instance => instance;

        public string[] HitboxSizeIDs { get; }

        public string FactoryID { get; }

        private static readonly TripwireFactory instance = new TripwireFactory();

        /// <summary>
        /// Null until LinkHitboxSizes runs; it then refers to the caller's dictionary itself rather
        /// than a copy of it.
        /// </summary>
        private IDictionary<string, Point> hitboxSizeMappings;

        private TripwireFactory()
        {
            FactoryID = "tripwirefactory";

            // Publishes enum names such as "Flagpole" as the IDs whose sizes the linked map must
            // contain.
            HitboxSizeIDs = Enum.GetNames(typeof(Tripwires));
        }

        public ITripwire CreateDownPipeTransitionTripwire(Point position, string sublevelID)
        {
            // The hitbox's top-left is the position and its size comes from the linked map. For
            // example, position (10,20) with size (16,32) spans (10,20) to (26,52).
            Rectangle hitbox = new Rectangle(position, hitboxSizeMappings[Tripwires.DownPipeTransition.ToString()]);
            Type[] instigatorTypes = { typeof(IGollum) };
            ICommand command = new DownPipeTransition(sublevelID);

            // The condition casts the instigator to IGollum, matching the instigator type list,
            // and the transition fires only while the movement state reports it is crouched.
            return new PersistentConditionalSelectiveTripwire(hitbox, command, (instigator) =>
                {
                    return ((IGollum)instigator).MovementState.IsCrouched();
                }, instigatorTypes);
        }

        public ITripwire CreateRightPipeTransitionTripwire(Point position)
        {
            // Uses the SidewaysPipeTransition size entry.
            Rectangle hitbox = new Rectangle(position, hitboxSizeMappings[Tripwires.SidewaysPipeTransition.ToString()]);
            Type[] instigatorTypes = { typeof(IGollum) };
            ICommand command = new RightPipeTransition();

            return new PersistentConditionalSelectiveTripwire(hitbox, command,
                (instigator) =>
                {
                    // Compares the movement state's ToString text, so the check holds only while
                    // that text is exactly "RightRunning"; renaming the state or changing its
                    // ToString breaks it.
                    return ((IGollum)instigator).MovementState.ToString().Equals("RightRunning");
                }, instigatorTypes);
        }

        public ITripwire CreateFlagTripwire(Point position)
        {
            Rectangle hitbox = new Rectangle(position, hitboxSizeMappings[Tripwires.Flagpole.ToString()]);
            Type[] instigatorTypes = { typeof(IGollum) };
            ICommand command = new WinningSequenceTransition();

            // Flagpole uses plain SelectiveTripwire, unlike every other tripwire here, which is
            // Persistent or PersistentConditional.
            return new SelectiveTripwire(hitbox, command, instigatorTypes);
        }

        public ITripwire CreateInstakillTripwire(Point position)
        {
            Rectangle hitbox = new Rectangle(position, hitboxSizeMappings[Tripwires.Instakill.ToString()]);
            // Both Gollum and enemies are listed as instigators, so either can set it off.
            Type[] instigatorTypes = { typeof(IGollum), typeof(IEnemy) };
            ICommand command = new InstakillCommand(null);
            return new PersistentSelectiveTripwire(hitbox, command, instigatorTypes);
        }

        public ITripwire CreateCastleTripwire(Point position)
        {
            Rectangle hitbox = new Rectangle(position, hitboxSizeMappings[Tripwires.CastleTransition.ToString()]);
            Type[] instigatorTypes = { typeof(IGollum) };
            ICommand command = new EndScreenTransition();
            return new PersistentSelectiveTripwire(hitbox, command, instigatorTypes);
        }

        /// <summary>
        /// Static and independent of the linked sizes, since the caller passes the whole rectangle.
        /// It runs AbortSpawnerCommand on the given spawner when a Gollum or an enemy trips it.
        /// </summary>
        public static ITripwire CreateSpawnerDelayTripwire(Rectangle location, ISpawner spawner)
        {
            Type[] instigatorTypes = { typeof(IGollum), typeof(IEnemy) };
            ICommand command = new AbortSpawnerCommand(spawner);
            return new PersistentSelectiveTripwire(location, command, instigatorTypes);
        }

        public void LinkHitboxSizes(IDictionary<string, Point> idHitboxSizeMappings)
        {
            // Replaces any earlier map; every instance Create method reads whichever map was
            // linked last.
            hitboxSizeMappings = idHitboxSizeMappings;
        }
    }
}
