using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using HuntForTheOneRing.Controllers;

namespace HuntForTheOneRing.Players
{
    internal class GollumPlayer : IPlayer
    {
        private int fishCount;

        /// Implements the <see cref="IPlayer.Gollum"/> property.
        /// <value>The Gollum object associated with this player.</value>
        public IGollum Gollum { get; set; }

        /// Implements the <see cref="IPlayer.Lives"/> property.
        /// <value>The number of lives this player has left.</value>
        public int Lives { get; set; }

        /// Implements the <see cref="IPlayer.Score"/> property.
        /// <value>The current score of this player.</value>
        public int Score { get; set; }

        /// <summary>
        /// Implements the <see cref="IPlayer.FishCount"/> property.
        /// Whenever the fish count hits 100, reset the count to zero and gain 1 extra life.
        /// </summary>
        /// <value>The current fish count of this player.</value>
        public int FishCount
        {
            get { return fishCount; }
            set
            {
                fishCount = value;
                // Each full FISH_NEEDED_FOR_1UP becomes a life and the remainder stays. With a
                // threshold of 100, setting 250 leaves 50 and adds 2 lives.
                while (fishCount >= PlayerConfig.FISH_NEEDED_FOR_1UP)
                {
                    fishCount -= PlayerConfig.FISH_NEEDED_FOR_1UP;
                    Lives++;
                }
            }
        }

        /// Initializes a new instance of the <see cref="GollumPlayer"/> class.
        public GollumPlayer()
        {
            Gollum = null;
            ResetStats();
        }

        /// Implements the <see cref="IPlayer.ResetStats"/> method.
        public void ResetStats()
        {
            // Lives is set before FishCount, so any life earned from STARTING_FISH adds to the
            // starting count instead of being overwritten.
            Lives = PlayerConfig.STARTING_LIVES;
            Score = PlayerConfig.STARTING_SCORE;
            FishCount = PlayerConfig.STARTING_FISH;
        }
    }
}
