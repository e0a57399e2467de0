namespace HuntForTheOneRing.NightmareMode.Spawners
{
    using System;
    using Factories;
    using GameObjects.Blocks;
    using Interfaces;
    using Microsoft.Xna.Framework;
    using SpawnerStates;

    /// <summary>
    /// A ghoul mound that Gollum can stand on and that, while Gollum is near, peeks and launches orcs and goblins out of itself
    /// </summary>
    internal class EnemySpawningGhoulMound : GhoulMoundBlock, ISpawner
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// Whether the enemy that the mound is preparing is a goblin (or else an orc)
        /// </summary>
        private bool spawnsGoblin;

        public ISpawnerState SpawningState { get; set; }

        public EnemySpawningGhoulMound(ISprite sprite, Point position, Point hitboxSize)
            : base(sprite, position, hitboxSize)
        {
            SpawningState = new IdleSpawnerState(this);

            // Whatever stands on the mound holds its spawning off
            Rectangle tripwireLocation = new Rectangle(Hitbox.X + SpawnerHelper.TRIPWIRE_OFFSET, Hitbox.Y - Hitbox.Height,
                Hitbox.Width - 2 * SpawnerHelper.TRIPWIRE_OFFSET, Hitbox.Height);
            Game1.Instance.Level.GameObjectManager.Register(TripwireFactory.CreateSpawnerDelayTripwire(tripwireLocation, this));
        }

        /// <summary>
        /// Starts preparing an enemy if Gollum is near enough, by chance
        /// </summary>
        /// <returns>Whether the spawner was activated</returns>
        public bool ActivateSpawner()
        {
            Vector2 gollumCenter = Game1.Instance.Players[PlayerIndex.One].Gollum.Hitbox.Center.ToVector2();
            if (Vector2.Distance(gollumCenter, Hitbox.Center.ToVector2()) > SpawnerHelper.SPAWNER_ACTIVE_DISTANCE ||
                random.NextDouble() >= SpawnerHelper.Random.SPAWNER_ACTIVATE_PROBABILITY)
            {
                return false;
            }

            spawnsGoblin = ChooseGoblin();
            SpawningState = new PreparingSpawnerState(this);
            return true;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            SpawningState.Update(gameTime);
        }

        /// <summary>
        /// Shows the enemy being prepared peeking out of the mound
        /// </summary>
        public void Peek()
        {
            Sprite.ChangeTextureManager(spawnsGoblin
                ? GhoulMoundManagerFactory.Instance.PeekingGoblinGhoulMoundTexture(Size)
                : GhoulMoundManagerFactory.Instance.PeekingOrcGhoulMoundTexture(Size));
        }

        /// <summary>
        /// Hides the peeking enemy back in the mound
        /// </summary>
        public void Hide()
        {
            Sprite.ChangeTextureManager(GhoulMoundManagerFactory.Instance.StandardGhoulMoundTexture(Size));
        }

        /// <summary>
        /// Launches the prepared enemy out of the top of the mound
        /// </summary>
        public void SpawnEnemy()
        {
            IEnemy enemy = CreateEnemy(Hitbox.Center);
            enemy.ForcePosition(new Vector2(Hitbox.Center.X - enemy.Hitbox.Width / 2, Hitbox.Top - enemy.Hitbox.Height));
            Game1.Instance.Level.GameObjectManager.Register(enemy);
            TimeHelper.Instance.DoActionAfterTime(enemy.Launch, SpawnerHelper.ENEMY_LAUNCH_DELAY);
        }

        /// <summary>
        /// Chooses whether the next enemy is a goblin
        /// </summary>
        protected virtual bool ChooseGoblin()
        {
            return random.NextDouble() < SpawnerHelper.Random.GOBLIN_SPAWN_PROBABILITY;
        }

        /// <summary>
        /// Creates the prepared enemy: a goblin, or an orc that raises a ghost when it dies
        /// </summary>
        protected virtual IEnemy CreateEnemy(Point position)
        {
            return spawnsGoblin
                ? EnemyFactory.Instance.CreateGoblin(position)
                : EnemyFactory.Instance.CreateGhostSpawningOrc(position);
        }
    }
}
