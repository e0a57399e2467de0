/*
 * Singleton that constructs enemies at a given position. Each gets a fresh CenterAlignedSprite
 * with no texture argument, unlike the data-driven factories. It also keeps a count of rising
 * ghosts in RisenGhosts, which CreateRisingGhost increments and callers can read or reset.
 */
namespace HuntForTheOneRing.Factories
{
    using GameObjects.Enemies;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using Sprites;

    internal class EnemyFactory
    {
        private static readonly EnemyFactory instance = new EnemyFactory();
        public static EnemyFactory Instance => instance;

        /// <summary>
        /// Counts calls to CreateRisingGhost since it was last set; attacking ghosts and other
        /// enemies never change it.
        /// </summary>
        public int RisenGhosts { get; set; }

        private EnemyFactory()
        {
            RisenGhosts = 0;
        }

        public IEnemy CreateOrc(Point position)
        {
            return new Orc(new CenterAlignedSprite(), position);
        }

        public IEnemy CreateGhostSpawningOrc(Point position)
        {
            return new GhostSpawningOrc(new CenterAlignedSprite(), position);
        }

        public IEnemy CreateGoblin(Point position)
        {
            return new Goblin(new CenterAlignedSprite(), position);
        }

        public IEnemy CreateRisingGhost(Point position)
        {
            // The count goes up before the ghost is built, so it includes the ghost being
            // returned.
            RisenGhosts++;
            // A rising ghost gets a purely vertical velocity of RISE_SPEED and the false flag.
            // Attacking ghosts get a caller-chosen velocity, true and DESPAWN_TIME instead.
            return new Ghost(new CenterAlignedSprite(), position, new Vector2(0, EnemyUtility.Ghosts.RISE_SPEED), false);
        }

        /// <summary>
        /// Static, so it is called on the type rather than on Instance, like the methods below it.
        /// </summary>
        public static IEnemy CreateAttackingGhost(Point position, Vector2 velocity)
        {
            return new Ghost(new CenterAlignedSprite(), position, velocity, true, EnemyUtility.Ghosts.DESPAWN_TIME);
        }

        public static IEnemy CreateSmartGoblin(Point position)
        {
            return new SmartGoblin(new CenterAlignedSprite(), position);
        }

        public static IEnemy CreateObstacleWall(Point position)
        {
            return new Wall(new CenterAlignedSprite(), position);
        }
    }
}
