/*
 * Declares a source of level data: game objects, player start points, art, tripwires, size, name,
 * background colour, selected module names and sublevel point maps. It also has calls for loading
 * content files and for preloading and reloading the level.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface ILevelLoader
    {
        IGameObject[] GetGameObjects();

        Point[] GetPlayerStartPositions();

        ILevelArt[] GetLevelArt();

        ITripwire[] GetTripwires();

        Point GetLevelSize();

        string GetLevelName();

        Color GetBackgroundColor();

        string[] GetSelectedModules();

        /// <summary>
        /// Each outer string key maps to its own inner map from string keys to points.
        /// </summary>
        IDictionary<string, IDictionary<string, Point>> GetSublevels();

        void LoadContentFiles(ContentManager content);

        void PreLoadLevel();

        void ReloadLevel();
    }
}
