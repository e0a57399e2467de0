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
                Game1.Instance.gameState = Game1.Instance.Players[PlayerIndex.One].Lives > 1 ? (IGameState)new DeathScreen(--Game1.Instance.Players[PlayerIndex.One].Lives) : new GameOver();
            } , 1.6f);

            Gollum.ForceYPosition(Gollum.Hitbox.Top - 16);
        }

        public override void Update(GameTime gameTime)
        {
            Gollum.Update(gameTime);
        }
    }
}
