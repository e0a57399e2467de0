/*
 * Boss game object with swappable condition and movement states, plus moving, a special move,
 * turning, halting and taking damage.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IBoss : IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable, IBoundable
    {
        IBossConditionState BossConditionState { get; set; }
        IBossMovementState BossMovementState { get; set; }

        void Move();
        void SpecialMove();
        void ChangeDirection();
        void Halt();
        void GetHurt();
    }
}
