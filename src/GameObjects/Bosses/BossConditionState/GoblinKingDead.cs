/*
 * The base constructor first schedules the end screen; then the active world game state is
 * restored, the clear sound plays and the boss is unregistered with zero delay.
 */
using HuntForTheOneRing.Audio;
using HuntForTheOneRing.GameStates;

namespace HuntForTheOneRing.GameObjects.Bosses.BossConditionState
{
    class GoblinKingDead : DeadBoss
    {
        public GoblinKingDead(Boss boss) : base(boss)
        {
            Game1.Instance.gameState = new ActiveWorld();
            AudioManager.Instance.StopAndBarkBackground("worldclear");
            Game1.Instance.Level.GameObjectManager.UnregisterAfterTime(boss, 0f);
        }
    }
}
