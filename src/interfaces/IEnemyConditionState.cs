/*
 * Enemy condition state, changed by stomping, flipping, spinning or turning back alive.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IEnemyConditionState : IUpdatable
    {
        void GetStomped();
        void GetFlipped();
        void TurnAlive();
        void BeSpun();
    }
}
