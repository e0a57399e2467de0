/*
 * While the level's darkness is enabled, lightning strikes at random: the darkness lifts for a
 * quarter second, and a lightning bolt appears at a random X across the view at Y 0, then is
 * unregistered after the same quarter second.
 */
using System;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    internal class StormingLevelModule : AbstractLevelModule
    {
        private readonly Random random;

        public StormingLevelModule(ILevelManager parentLevel, ILevelLoader levelLoader)
            : base(parentLevel, levelLoader)
        {
            random = new Random();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (ParentLevel.DarknessManager.Enabled)
            {
                // The chance scales with elapsed time, for about 0.05 strikes per second: at 60
                // frames per second it is about 0.0008 per frame. Because a strike disables
                // darkness, no new strike can start until darkness returns.
                if (random.NextDouble() < 0.05*gameTime.ElapsedGameTime.TotalSeconds)
                {
                    // Flash and show a lightning bolt
                    ParentLevel.DarknessManager.Enabled = false;
                    TimeHelper.Instance.DoActionAfterTime(() =>
                    {
                        ParentLevel.DarknessManager.Enabled = true;
                    }, 0.25);

                    var bolt = LevelArtFactory.Instance.CreateLightningBolt(
                        new Point(
                            (int)ParentLevel.Camera.Viewport.X + random.Next((int)ParentLevel.Camera.ViewportSize.X),
                            0));

                    ParentLevel.GameObjectManager.Register(bolt);
                    ParentLevel.GameObjectManager.UnregisterAfterTime(bolt, 0.25);
                }
            }
        }
    }
}
