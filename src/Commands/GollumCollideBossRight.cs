namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a boss from right.
    /// </summary>
    internal class GollumCollideBossRight : ICommand
    {
        /// <summary>
        /// Gollum.
        /// </summary>
        private IGollum gollum;

        /// <summary>
        /// Boss.
        /// </summary>
        private IBoss boss;

        /// <summary>
        /// Initializes a new instance of the <see cref="GollumCollideBossRight"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="boss">Boss.</param>
        public GollumCollideBossRight(IGollum gollum, IBoss boss)
        {
            this.boss = boss;
            this.gollum = gollum;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Ignored while player one's Gollum is already downgrading, so touching the boss
            // across several frames costs only one hit. The test reads player one's Gollum, not
            // the stored one.
            if (!Game1.Instance.Players[PlayerIndex.One].Gollum.IsDowngrading)
            {
                int bossLeftPositionX = boss.Hitbox.Left;
                // Gollum's right edge is set on the boss's left edge. Boss Left 200 and Gollum
                // width 16 give X 184.
                gollum.ForcePosition(new Vector2(bossLeftPositionX - gollum.Hitbox.Width, gollum.Hitbox.Y));

                new GollumDowngradeCommand().Execute();
            }
        }
    }
}
