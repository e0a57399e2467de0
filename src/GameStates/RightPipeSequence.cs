/*
 * Walks Gollum right into a pipe until his left edge passes the right edge he had when the
 * sequence began, then moves him to the sublevel's exit point, updates the level once and switches
 * to a rise-up sequence. The sublevel id is taken from the previous state only when that state is
 * a SubLevel.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using HuntForTheOneRing.Commands;
using HuntForTheOneRing.Audio;

namespace HuntForTheOneRing.GameStates
{
    class RightPipeSequence : GameState
    {
        //To ensure gollum goes into the pipe and stays there
        private readonly int position;
        private readonly string sublevelID;
        public RightPipeSequence(IGameState gameState) : base(Color.Black)
        {
            position = Gollum.Hitbox.Right;
            if(gameState is SubLevel)
            {
                sublevelID = ((SubLevel)gameState).SubLevelID;
            }
            AudioManager.Instance.PlayBark("pipe");
        }

        public override void Update(GameTime gameTime)
        {
            if(Gollum.Hitbox.Left < position)
            {
                Gollum.StrollRight();
            }
            else
            {
                Gollum.ForcePosition(Game1.Instance.Level.Sublevels[sublevelID]["exit"].ToVector2());
                Level.Update(gameTime);
                Game1.Instance.gameState = new RiseUpSequence(sublevelID);
            }
            Gollum.Update(gameTime);
        }
    }
}
