namespace HuntForTheOneRing.Commands
{
    using GameObjects.Gollum;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to make Gollum pick up the Ring: he becomes a star Gollum for the Ring's time.
    /// </summary>
    internal class GollumGainRingCommand : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Ring.
        /// </summary>
        private IItem ring;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumGainRingCommand"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="ring">Ring.</param>
        public GollumGainRingCommand(IGollum gollum, IItem ring)
        {
            this.gollum = gollum;
            this.ring = ring;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // The Ring is picked up even when Gollum already wears it.
            ring.Pickup();

            // A star Gollum already wears the Ring; the decorator swaps itself back for Gollum when its time is up.
            if (gollum is Gollum)
            {
                IGollum starGollum = GollumFactory.CreateStarGollum((Gollum)gollum);
                // Swap order: the old Gollum leaves the manager, the player points at the new one,
                // then it is registered, so one Gollum exists.
                Game1.Instance.Level.GameObjectManager.Unregister(gollum);
                // Uses the Gollum's own player index, not always player one.
                Game1.Instance.Players[gollum.PlayerIndex].Gollum = starGollum;
                Game1.Instance.Level.GameObjectManager.Register(starGollum);
            }
        }
    }
}
