/*
 * Dead enemy game object. It takes integer bounds for the bottom, left and right sides only and
 * does not extend IBoundable, whose bounds are float.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IDeadEnemy : IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable
    {
        void Shot();                        
        void Die();
        void BoundBottom(int ground);     
        void BoundLeft(int wall);
        void BoundRight(int wall);          
        void GetHitFromLeft();              
        void GetHitFromRight();
        void ChangeDirection();             
    }
}
