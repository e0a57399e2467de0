using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.Lights;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    /// <summary>
    /// Turns the level dark: only the light sources of the level (and the light around Gollum) light it up.
    /// </summary>
    internal class NightTimeLevelModule : AbstractLevelModule
    {
        public NightTimeLevelModule(ILevelManager parentLevel, ILevelLoader levelLoader)
            : base(parentLevel, levelLoader)
        { }

        public override void PostLevelBuildLoad()
        {
            base.PostLevelBuildLoad();

            // The darkness is drawn above the world by the game object manager
            ParentLevel.DarknessManager = new DarknessManager(ParentLevel.LightSourceManager);
            ParentLevel.GameObjectManager.Register(ParentLevel.DarknessManager);

            foreach (PlayerIndex playerIndex in Game1.Instance.Players.Keys)
            {
                // One light per player. Each lambda keeps its own playerIndex, and the position is
                // evaluated whenever the light asks, so the light follows Gollum.
                ParentLevel.LightSourceManager.Register(new FollowingLightSource(() => PlayerLightPosition(playerIndex),
                    new Vector2(LightHelper.Player.LIGHT_WIDTH, LightHelper.Player.LIGHT_HEIGHT),
                    LightHelper.Player.LIGHT_STRENGTH));
            }
        }

        /// <summary>
        /// The light is shifted to the side that Gollum is facing
        /// </summary>
        private static Vector2 PlayerLightPosition(PlayerIndex playerIndex)
        {
            IGollum gollum = Game1.Instance.Players[playerIndex].Gollum;
            // Any movement state that is not facing right counts as facing left and shifts the
            // light the other way.
            float shift = gollum.MovementState.IsRight()
                ? LightHelper.Player.LIGHT_HORIZONTAL_SHIFT
                : -LightHelper.Player.LIGHT_HORIZONTAL_SHIFT;

            return gollum.Hitbox.Center.ToVector2() + new Vector2(shift, 0);
        }
    }
}
