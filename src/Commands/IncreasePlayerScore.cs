namespace HuntForTheOneRing.Commands
{
    using HeadsUpDisplay.HudComponents;
    using Interfaces;

    /// <summary>
    /// A command to add points to a player's score, showing them rising over Gollum.
    /// </summary>
    internal class IncreasePlayerScore : ICommand
    {
        /// <summary>
        /// Points to add.
        /// </summary>
        private int points;

        /// <summary>
        /// Player whose score increases.
        /// </summary>
        private IPlayer player;

        /// <summary>
        /// Whether the points are shown over Gollum.
        /// </summary>
        private bool showPoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="IncreasePlayerScore"/> class that shows the points.
        /// </summary>
        /// <param name="points">Points to add.</param>
        /// <param name="player">Player.</param>
        public IncreasePlayerScore(int points, IPlayer player)
            : this(points, player, true)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="IncreasePlayerScore"/> class.
        /// </summary>
        /// <param name="points">Points to add.</param>
        /// <param name="player">Player.</param>
        /// <param name="showPoints">Whether the points are shown over Gollum.</param>
        public IncreasePlayerScore(int points, IPlayer player, bool showPoints)
        {
            this.points = points;
            this.player = player;
            this.showPoints = showPoints;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        public void Execute()
        {
            // Points are added whether or not they are shown, with no cap; negative points lower
            // the score.
            player.Score += points;

            // When false, only the score changes.
            if (showPoints)
            {
                IGameObjectManager gameObjectManager = Game1.Instance.Level.GameObjectManager;
                // The award is a game object registered at Gollum's current position and given the
                // manager it is registered in.
                gameObjectManager.Register(new HudPointAward(Game1.Instance.GameFont, player.Gollum.Position.ToPoint(), gameObjectManager, points));
            }
        }
    }
}
