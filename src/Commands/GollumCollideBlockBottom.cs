namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a block from top.
    /// </summary>
    internal class GollumCollideBlockBottom : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Block.
        /// </summary>
        private IBlock block;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumCollideBlockBottom"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="block">Block.</param>
        public GollumCollideBlockBottom(IGollum gollum, IBlock block)
        {
            this.gollum = gollum;
            this.block = block;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Every landing on a block resets player one's kill streak to zero, so stomp streaks
            // only build up between landings.
            Game1.Instance.Players[Microsoft.Xna.Framework.PlayerIndex.One].Gollum.KillStreak = 0;

            // Example: block top 200, Gollum height 32, so Y becomes 168.
            int blockTopPositionY = block.Hitbox.Top - gollum.Hitbox.Height;
            gollum.ForceYPosition(blockTopPositionY);

            // Only Y is corrected when CanJump is false. Grounding happens only when it is true.
            if (gollum.CanJump)
            {
                gollum.GroundMe();
            }
        }
    }
}
