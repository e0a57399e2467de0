/*
 * Declares physics for one body, linked through ConnectIRigidBody. It covers applying forces,
 * setting separate X and Y velocity bounds, changing direction, and setting, applying and
 * unapplying horizontal drag. Paired Set and Unset calls zero or stop zeroing each velocity axis,
 * and Velocity is read-only to callers.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Physics
{
    // ReSharper disable once InconsistentNaming
    internal interface IPhysicsManager : Interfaces.IUpdatable
    {
        Vector2 Velocity { get; }

        void ApplyForce(Vector2 forceToApply);

        void SetXVelocityBounds(float velocity);

        void SetYVelocityBounds(float velocity);

        void ChangeDirection();

        void SetXDrag(float xDrag);

        void ApplyXDrag();

        void UnapplyXDrag();

        void SetYVelocityToZero();

        void UnsetYVelocityToZero();

        void SetXVelocityToZero();

        void UnsetXVelocityToZero();

        void ConnectIRigidBody(Interfaces.IRigidBody rigidBody);
    }
}
