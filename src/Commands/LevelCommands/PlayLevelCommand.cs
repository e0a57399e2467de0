using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework.Content;

namespace HuntForTheOneRing.Commands.LevelCommands
{
    /// <summary>
    /// Makes one of the game's levels the current one, builds it and starts playing it.
    /// </summary>
    internal class PlayLevelCommand : ICommand
    {
        private readonly string levelPath;
        private readonly ContentManager content;

        /// <param name="levelPath">The path of the level, as keyed in <see cref="Game1.Levels"/>.</param>
        /// <param name="content">The content manager to load the level's content with.</param>
        public PlayLevelCommand(string levelPath, ContentManager content)
        {
            this.levelPath = levelPath;
            this.content = content;
        }

        public void Execute()
        {
            Game1.Instance.Level = Game1.Instance.Levels[this.levelPath];
            Game1.Instance.Level.LoadContent(this.content);
            Game1.Instance.Level.BuildLevel();
            Game1.Instance.gameState = new ActiveWorld();
        }
    }
}
