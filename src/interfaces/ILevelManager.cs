/*
 * Declares the updatable, drawable owner of a level. It exposes the level's game object, light
 * source and darkness managers, its camera and HUD, its sublevel map, flag, flag pole and boss. It
 * also holds timer, hurry and completion state, and has calls for content loading and unloading,
 * controller connection and level building.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    internal interface ILevelManager : IUpdatable, IDrawable
    {
        IGameObjectManager GameObjectManager { get; }

        ILightSourceManager LightSourceManager { get; }

        IDarknessManager DarknessManager { get; set; }

        ICamera Camera { get; set; }

        IHud Hud { get; }

        /// <summary>
        /// Same nested string-to-point shape as ILevelLoader.GetSublevels.
        /// </summary>
        IDictionary<string, IDictionary<string, Point>> Sublevels { get; }

        ILevelObject Flag { get; set; }

        ILevelObject FlagPole { get; set; }

        IBoss Boss { get; set; }

        Color LevelBackgroundColor { get; }

        string Name { get; }

        /// <summary>
        /// Settable, so code outside the manager may change the remaining time directly.
        /// </summary>
        double TimeLeft { get; set; }

        bool HurryMode { get; }

        bool IsComplete { get; set; }

        void LoadContent(ContentManager content);

        void UnloadContent();

        void ConnectController(IController controller);

        void BuildLevel();
    }
}
