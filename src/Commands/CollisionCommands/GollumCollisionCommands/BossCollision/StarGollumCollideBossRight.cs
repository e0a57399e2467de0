/*
 * Pushes Gollum out to the left of the boss, so its right edge meets the boss's left edge. This
 * happens only while player one's Gollum is not downgrading.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.GollumCollisionCommands.BossCollision
{
    class StarGollumCollideBossRight : ICommand
    {
        IGollum gollum;
        IBoss boss;

        public StarGollumCollideBossRight(IGollum gollum, IBoss boss)
        {
            this.boss = boss;
            this.gollum = gollum;
        }

        public void Execute()
        {
            // The check uses player one's Gollum from Game1.Instance, not the stored gollum.
            if (!Game1.Instance.Players[PlayerIndex.One].Gollum.IsDowngrading)
            {
                int x = boss.Hitbox.Left;
                // For example, a boss left of 400 and a Gollum width of 32 place Gollum at X 368,
                // keeping its Y.
                gollum.ForcePosition(new Vector2(x - gollum.Hitbox.Width, gollum.Hitbox.Y));
            }
        }
    }
}
