namespace HuntForTheOneRing.Commands
{
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// A command to handle collisions between Gollum and a boss from left.
    /// </summary>
    internal class GollumCollideBossLeft : ICommand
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
        /// Initializes a new instance of the <see cref="GollumCollideBossLeft"/> class.
        /// </summary>
        /// <param name="gollum">Gollum.</param>
        /// <param name="boss">Boss.</param>
        public GollumCollideBossLeft(IGollum gollum, IBoss boss)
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
                // Gollum's left edge is set on the boss's right edge, keeping his Y, so they no
                // longer overlap. Boss Right 300 gives Gollum X 300.
                int bossRightPositionX = boss.Hitbox.Right;
                gollum.ForcePosition(new Vector2(bossRightPositionX, gollum.Hitbox.Y));

                new GollumDowngradeCommand().Execute();
            }
        }
    }
}
