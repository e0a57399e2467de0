using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Controllers;
using HuntForTheOneRing.HeadsUpDisplay;
using HuntForTheOneRing.HeadsUpDisplay.HudComponents;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.GameStates
{
    /// <summary>
    /// Sequence used when Gollum falls down a pipe, containing all of the down-pipe objects.
    /// </summary>
    internal class DownPipeSequence : GameState
    {
        //To ensure gollum goes into the pipe and stays there
        private readonly int position;
        /// <summary>
        /// Must be a key in Level.Sublevels with a "location" entry, or the lookup at the end of
        /// the sequence fails.
        /// </summary>
        private readonly string sublevelID;
        /// <summary>
        /// Constructor to set the initial down pipe sequence
        /// </summary>
        /// <param name="sublevelID">The id of the sublevel the <see cref="DownPipeSequence"/> takes us to</param>
        public DownPipeSequence(string sublevelID)
        {
            this.sublevelID = sublevelID;
            // Records where Gollum's feet were; he sinks until his top edge passes this line.
            position = Gollum.Hitbox.Bottom;
            // Halted first, then controls are taken away, so input cannot move him while he sinks.
            Gollum.Halt();
            Gollum.Possess(); // Give up controls
            AudioManager.Instance.PlayBark("pipe");
        }

        /// <summary>
        /// Update function for <see cref="DownPipeSequence"/>
        /// </summary>
        /// <param name="gameTime">Time since last play</param>
        public override void Update(GameTime gameTime)
        {
            // Y grows downward, so each frame moves him GOLLUM_MOVE_VALUE lower. A 32-pixel hitbox
            // at 2 per frame takes 16 frames.
            if(Gollum.Hitbox.Top < position)
                Gollum.ForceYPosition(Gollum.Position.Y + GameStateUtility.GollumData.GOLLUM_MOVE_VALUE);
            else
            {
                // Reset comes before the move so the reset cannot undo the new sublevel position.
                // Gollum.Update below still runs after the state switch.
                Gollum.Reset();
                Gollum.ForcePosition(Level.Sublevels[sublevelID]["location"].ToVector2());
                Game1.Instance.gameState = new SubLevel(sublevelID);
            }
            Gollum.Update(gameTime);
        }
    }
}
