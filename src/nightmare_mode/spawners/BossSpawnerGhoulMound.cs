namespace HuntForTheOneRing.NightmareMode.Spawners
{
    using Factories;
    using Interfaces;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// The ghoul mound of the Goblin King's arena: it spawns the goblins that Gollum kicks into the king
    /// </summary>
    internal class BossSpawnerGhoulMound : EnemySpawningGhoulMound
    {
        public BossSpawnerGhoulMound(ISprite sprite, Point position, Point hitboxSize)
            : base(sprite, position, hitboxSize)
        {
        }

        protected override bool ChooseGoblin()
        {
            return true;
        }

        protected override IEnemy CreateEnemy(Point position)
        {
            return EnemyFactory.CreateSmartGoblin(position);
        }
    }
}
