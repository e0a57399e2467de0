/*
 * Enemy movement state that turns around and reports which way it is moving.
 */
using System;

namespace HuntForTheOneRing.Interfaces
{
    interface IEnemyMovementState : IUpdatable
    {
        void TurnAround();
        Boolean IsMovingRight();
        Boolean IsMovingLeft();
    }
}
