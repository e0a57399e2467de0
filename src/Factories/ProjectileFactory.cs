/*
 * Singleton that spawns projectiles and registers each one straight into the current level's game
 * object manager, which is why its methods return nothing. Sprites and hitbox sizes come from the
 * inherited maps, keyed by Projectiles enum names. Each projectile's motion comes from the physics
 * manager passed to its constructor.
 */
namespace HuntForTheOneRing.Factories
{
    using GameObjects.Gollum;
    using GameObjects.Projectiles;
    using HuntForTheOneRing.Interfaces;
    using Microsoft.Xna.Framework;
    using Physics;
    using Sprites;

    internal class ProjectileFactory : AbstractDataDrivenFactory
    {
        /// <summary>
        /// Properties to make life easier for Tiled level designer. DO NOT CHANGE CAPITALISATION.
        /// </summary>
        private enum Projectiles
        {
            Rock,
            Shattered
        }

        public static ProjectileFactory Instance => instance;

        private static readonly ProjectileFactory instance = new ProjectileFactory();

        /// <summary>
        /// Passes the Projectiles enum type to the base, whose maps are then indexed by "Rock" and
        /// "Shattered".
        /// </summary>
        private ProjectileFactory() : base(typeof(Projectiles))
        {
            FactoryID = "projectilefactory";
        }

        public void CreateRightRockProjectile(Point position)
        {
            // Right and left rocks differ only in the sign of ROCK_VELOCITY given to a
            // ConstantXVelocityPhysicsManager. For example, a value v moves right at v and left at
            // -v.
            IProjectile proj = new RockProjectile(new CenterAlignedSprite(textureMappings[Projectiles.Rock.ToString()]),
                position, hitboxSizeMappings[Projectiles.Rock.ToString()], new ConstantXVelocityPhysicsManager(ProjectileHelper.ROCK_VELOCITY));
            // Registration goes through Game1.Instance.Level, so it relies on a level being set
            // when this runs.
            Game1.Instance.Level.GameObjectManager.Register(proj);
        }        
        
        public void CreateLeftRockProjectile(Point position)
        {
            IProjectile proj = new RockProjectile(new CenterAlignedSprite(textureMappings[Projectiles.Rock.ToString()]),
                position, hitboxSizeMappings[Projectiles.Rock.ToString()], new ConstantXVelocityPhysicsManager(-ProjectileHelper.ROCK_VELOCITY));
            Game1.Instance.Level.GameObjectManager.Register(proj);
        }

        public void CreateShatteredRockProjectile(Point position)
        {
            // Shattered rocks get a NullPhysicsManager instead of a constant velocity, and read
            // the Shattered entries.
            IProjectile proj = new ShatteredRockProjectile(new CenterAlignedSprite(
                textureMappings[Projectiles.Shattered.ToString()]),
                position, hitboxSizeMappings[Projectiles.Shattered.ToString()], new NullPhysicsManager());
            Game1.Instance.Level.GameObjectManager.Register(proj);
        }
    }
}
