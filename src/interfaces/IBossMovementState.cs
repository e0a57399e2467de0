/*
 * Boss movement state that reports its facing and handles moving, halting and turning, either in
 * general or toward a given side.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IBossMovementState : IUpdatable
    {
        bool IsLookingRight();
        void Move();
        void Halt();
        void ChangeDirection();
        void HaltLeft();
        void HaltRight();
        void MoveLeft();
        void MoveRight();
    }
}
