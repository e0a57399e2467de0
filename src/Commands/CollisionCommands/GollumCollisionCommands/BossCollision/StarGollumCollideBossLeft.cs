/*
 * Pushes Gollum out to the right of the boss, with its left edge on the boss's right edge. This
 * happens only while player one's Gollum is not downgrading.
 */
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.CollisionCommands.GollumCollisionCommands.BossCollision
{
    class StarGollumCollideBossLeft : ICommand
    {
        IGollum gollum;
        IBoss boss;

        public StarGollumCollideBossLeft(IGollum gollum, IBoss boss)
        {
            this.boss = boss;
            this.gollum = gollum;
        }

        public void Execute()
        {
            // The check reads player one's Gollum from Game1.Instance, not the gollum passed to
            // the constructor. While it is downgrading, the position is left as it is.
            if (!Game1.Instance.Players[PlayerIndex.One].Gollum.IsDowngrading)
            {

                int x = boss.Hitbox.Right;
                gollum.ForcePosition(new Vector2(x, gollum.Hitbox.Y));
            }
        }
    }
}
