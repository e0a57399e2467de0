/*
 * Level module that stages a ghost attack once EnemyFactory counts eight risen ghosts: it swaps
 * the background music, shows a HUD warning, spawns eight attacking ghosts on staggered timers and
 * later restores the main theme. The callbacks run later through TimeHelper, so
 * SpawnAttackingGhost reads the camera and Gollum at spawn time, not at trigger time.
 */
using System;
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.Interfaces;
using HuntForTheOneRing.NightmareMode;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Levels.Modules
{
    internal class NightmareLevelModule : AbstractLevelModule
    {
        private readonly Random random;
        public NightmareLevelModule(ILevelManager parentLevel, ILevelLoader levelLoader) : base(parentLevel, levelLoader)
        {
            random = new Random();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Resetting RisenGhosts to zero makes the attack fire once per eight risings, not
            // every frame while the count stays high.
            if (EnemyFactory.Instance.RisenGhosts >= 8)
            {
                AudioManager.Instance.PlayBackground("ghostattack");
                TimeHelper.Instance.DoActionAfterTime(this.ResumeBackground, 7.75);
                EnemyFactory.Instance.RisenGhosts = 0;

                var warning = new GhostAttackWarning(EnemyManagerFactory.Instance.GetDefaultGhostTexture(),
                    (0.5f*ParentLevel.Camera.ViewportSize).ToPoint());
                ParentLevel.Hud.AddComponent(warning);

                TimeHelper.Instance.DoActionAfterTime(() => ParentLevel.Hud.RemoveComponent(warning), HeadsUpDisplay.HudHelper.EyeWarning.WARNING_LENGTH);

                // Spawns fall at 1 + i*0.5 seconds: i=1 gives 1.5 s and i=8 gives 5.0 s, one ghost
                // every half second.
                for (var i = 1; i <= 8; ++i)
                {
                    TimeHelper.Instance.DoActionAfterTime(this.SpawnAttackingGhost, 1 + i*0.5);
                }
            }
        }

        private void SpawnAttackingGhost()
        {
            var lb = new Rectangle(ParentLevel.Camera.Viewport.ToPoint(), ParentLevel.Camera.ViewportSize.ToPoint());
            var sx = new[]
            {
                lb.Right - EnemyManagerFactory.Instance.GetDefaultGhostHitboxSize().X,
                Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox.X, lb.Left
            };

            var sy = new[]
            {
                lb.Bottom - EnemyManagerFactory.Instance.GetDefaultGhostHitboxSize().Y,
                Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox.Y, lb.Top
            };

            // Reroll while both indices are 1, which would place the ghost exactly at Gollum's
            // hitbox position. The other eight combinations put it on a view edge in at least one
            // axis, and the same indices pick the velocity components.
            int xIdx, yIdx;
            do
            {
                xIdx = random.Next(sx.Length);
                yIdx = random.Next(sy.Length);
            } while (xIdx == 1 && yIdx == 1);

            ParentLevel.GameObjectManager.Register(
                EnemyFactory.CreateAttackingGhost(new Point(sx[xIdx], sy[yIdx]),
                    new Vector2(NightmareModeHelper.ATTACK_VELOCITIES[xIdx], NightmareModeHelper.ATTACK_VELOCITIES[yIdx])));
        }

        private void ResumeBackground()
        {
            if (!(Game1.Instance.gameState is GameStates.GameOver) &&
                !(Game1.Instance.gameState is GameStates.DeathScreen))
            {
                AudioManager.Instance.PlayBackground("maintheme");
            }
        }
    }
}
