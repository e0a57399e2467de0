/*
 * Declares a player's Gollum reference, lives, score and fish count, plus ResetStats.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IPlayer
    {
        IGollum Gollum { get; set; }

        int Lives { get; set; }
        
        int Score { get; set; }

        int FishCount { get; set; }

        void ResetStats();
    }
}
