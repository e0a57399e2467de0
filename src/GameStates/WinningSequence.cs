using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    /// <summary>
    /// Gamestate used when Gollum reaches the flag for each level.
    /// Handles all the flag movement, Gollum slowly walking off screen flag, etc.
    /// </summary>
    internal class WinningSequence : GameState
    {
        private ILevelObject flagObject;
        private ILevelObject flagPole;
        private bool firedStageClear;


        /// <summary>
        /// Constructor to set the initial winning sequence
        /// </summary>
        public WinningSequence() : base()
        {
            Level.IsComplete = true;
            flagObject = Level.Flag;
            flagPole = Level.FlagPole;

            Gollum.Possess(); // Give up controls
            AudioManager.Instance.StopAndBarkBackground("flagpole");
        }

        public override void Update(GameTime gameTime)
        {
            // stops background music that catches up while util updates.
            AudioManager.PauseBackground();

            if (Gollum.Hitbox.Bottom < flagPole.Hitbox.Bottom + 8)
            {
                Gollum.ForceYPosition(Gollum.Position.Y + 2);
            }
            if (flagObject.Hitbox.Bottom < flagPole.Hitbox.Bottom)
            {
                flagObject.UnFreeze();
            }
            else if (Game1.Instance.Level.TimeLeft > 0)
            {
                flagObject.Freeze();
                new IncreasePlayerScore(250, Game1.Instance.Players[PlayerIndex.One]).Execute();
                // play coin sound
                AudioManager.Instance.PlayBark("collectcoin");
                Game1.Instance.Level.TimeLeft -= 5;
            }
            else if (!firedStageClear)
            {
                Gollum.Reset();
                AudioManager.Instance.PlayBark("stageclear");
                firedStageClear = true;
            }
            else
            {
                Gollum.RunRight();
            }
            Level.Update(gameTime);
        }
    }
}
