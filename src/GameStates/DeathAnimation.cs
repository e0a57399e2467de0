/*
 * After DYING_TIME it switches to a DeathScreen with one fewer life, or to GameOver when lives are
 * at or below MIN_LIVES. Meanwhile Gollum is shifted up and updated alone.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    internal class DeathAnimation : GameState
    {
        public DeathAnimation()
        {
            TimeHelper.Instance.DoActionAfterTime(() =>
            {
                // Prefix decrement: with 3 lives, Lives becomes 2 and DeathScreen receives 2.
                Game1.Instance.gameState = Game1.Instance.Players[PlayerIndex.One].Lives > GameStateUtility.GollumData.MIN_LIVES ? (IGameState)new DeathScreen(--Game1.Instance.Players[PlayerIndex.One].Lives) : new GameOver();
            } , GameStateUtility.CutsceneTimer.DYING_TIME);

            Gollum.ForceYPosition(Gollum.Hitbox.Top - GameStateUtility.PositionData.SHIFT_VALUE);
        }

        public override void Update(GameTime gameTime)
        {
            Gollum.Update(gameTime);
        }
    }
}
