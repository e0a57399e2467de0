using HuntForTheOneRing.Cameras;
using HuntForTheOneRing.GameStates;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    /// <summary>
    /// Gives the level a camera the size of the game's viewport, bounded by the level,
    /// and keeps Gollum in the center of it horizontally.
    /// </summary>
    internal class CenterAligningCameraLevelModule : AbstractLevelModule
    {
        public CenterAligningCameraLevelModule(ILevelManager parentLevel, ILevelLoader levelLoader)
            : base(parentLevel, levelLoader)
        { }

        public override void PreLevelBuildLoad()
        {
            base.PreLevelBuildLoad();

            // The HUD is built with the camera, so it has to exist before the level is built.
            Vector2 size = Game1.Instance.GraphicsDevice.Viewport.Bounds.Size.ToVector2();
            // The camera is the size of the viewport and may not leave the level, whose rectangle
            // starts at the origin.
            ParentLevel.Camera = new CenterAligningCamera(size, new Rectangle(Point.Zero, ParentLevelLoader.GetLevelSize()));
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // A sublevel keeps the fixed camera position it was entered with.
            if (!(Game1.Instance.gameState is SubLevel))
            {
                // Recentred every frame on the first player's Gollum only; other players do not
                // move the camera.
                ParentLevel.Camera.CenterViewport(Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox.Center.ToVector2());
            }
        }
    }
}
