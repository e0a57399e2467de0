/*
 * Marks the level complete, keeps the level's boss, calls Gollum.Possess, and then each frame
 * updates only the boss instead of the whole level.
 */
using HuntForTheOneRing.Commands.LevelCommands;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.GameStates
{
    internal class BossEndSequence : GameState
    {
        private IBoss Boss;

        public BossEndSequence()
        {
            Level.IsComplete = true;
            Boss = Level.Boss;
            Gollum.Possess();
        }

        public override void Update(GameTime gameTime)
        {
            Boss.Update(gameTime);
        }
    }
}
