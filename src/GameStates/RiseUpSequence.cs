/*
 * Exit animation from a sublevel: places the camera and Gollum at the sublevel's exit points, then
 * raises Gollum each frame until it has risen its own height, and switches to a new ActiveWorld
 * with the main theme.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    internal class RiseUpSequence : GameState
    {
        private readonly int position;
        public RiseUpSequence(string sublevelID)
        {
            Level.Camera.Viewport = Level.Sublevels[sublevelID]["camera-exit"].ToVector2();

            Gollum.ForcePosition(Level.Sublevels[sublevelID]["exit"].ToVector2());
            position = Gollum.Hitbox.Top;
            Gollum.Halt();
            Gollum.Possess();
        }

        public override void Update(GameTime gameTime)
        {
            // Example: a top of 200 and a height of 16 give a bottom of 216, and rising stops once
            // the bottom reaches 200.
            if (Gollum.Hitbox.Bottom > position)
            {
                Gollum.ForceYPosition(Gollum.Position.Y - GameStateUtility.GollumData.GOLLUM_MOVE_VALUE);
            }
            else
            {
                Gollum.Reset();
                AudioManager.Instance.PlayBackground("maintheme");
                Game1.Instance.gameState = new ActiveWorld();
            }

            Gollum.Update(gameTime);
        }
    }
}
