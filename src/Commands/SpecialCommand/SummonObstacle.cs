/*
 * Builds a vertical stack of obstacle walls starting at a point and registers each wall with the
 * current level's object manager.
 */
using HuntForTheOneRing.Factories;
using HuntForTheOneRing.GameObjects.Bosses;
using HuntForTheOneRing.Interfaces;
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Commands.SpecialCommand
{
    internal class SummonObstacle : ICommand
    {
        private readonly Point location;

        public SummonObstacle(Point location)
        {
            this.location = location;
        }

        public void Execute()
        {
            // A column of walls, stacked downwards from the location, that falls and closes the boss arena
            Point wallLocation = this.location;
            // A count of zero or less creates no walls.
            for (int i = 0; i < BossUtility.BossData.OBSTACLE_COUNT; i++)
            {
                IEnemy wall = EnemyFactory.CreateObstacleWall(wallLocation);
                Game1.Instance.Level.GameObjectManager.Register(wall);
                // Each wall starts where the previous one ends, so the column has no gaps; e.g.
                // walls 32 high from Y = 0 start at 0, 32 and 64.
                wallLocation.Y += wall.Hitbox.Height;
            }
        }
    }
}
