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
            // Marking the level complete keeps Level.CheckTime from killing Gollum when the
            // countdown below drains TimeLeft to zero.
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

            // Gollum slides down until its bottom is FLAG_SHIFT_VALUE below the pole's bottom.
            if (Gollum.Hitbox.Bottom < flagPole.Hitbox.Bottom + GameStateUtility.PositionData.FLAG_SHIFT_VALUE)
            {
                Gollum.ForceYPosition(Gollum.Position.Y + GameStateUtility.GollumData.GOLLUM_SHIFT);
            }
            // The branches run in order across frames: lower the flag, convert remaining time to
            // score, play stage clear once, then run right.
            if (flagObject.Hitbox.Bottom < flagPole.Hitbox.Bottom)
            {
                flagObject.UnFreeze();
            }
            else if (Game1.Instance.Level.TimeLeft > 0)
            {
                flagObject.Freeze();
                new IncreasePlayerScore(GameStateUtility.Score.TIMER_SCORE, Game1.Instance.Players[PlayerIndex.One]).Execute();
                // play coin sound
                AudioManager.Instance.PlayBark("collectcoin");
                // TimeLeft is clamped at zero, so the last step cannot go negative and the branch
                // ends.
                Game1.Instance.Level.TimeLeft -= GameStateUtility.CutsceneTimer.FLAG_TIMER_INC;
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
            // Level.Update also subtracts elapsed time, so time drains by FLAG_TIMER_INC plus the
            // frame time each frame.
            Level.Update(gameTime);
        }
    }
}
