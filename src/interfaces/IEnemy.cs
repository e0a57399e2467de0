/*
 * Enemy game object with swappable condition and movement states that reacts to being shot,
 * killed, hit from either side, turned around and launched.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IEnemy: IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable, IBoundable
    {
        IEnemyConditionState EnemyConditionState { get; set; }
        IEnemyMovementState EnemyMovementState { get; set; }

        void Shot();
        void Die();
        void HitLeft();
        void HitRight();
        void ChangeDirection();
        void Launch();
    }
}
