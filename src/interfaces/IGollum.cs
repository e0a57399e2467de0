/*
 * Player character contract: swappable condition and movement states, a player index, a kill
 * streak, and flags for jumping, downgrading and being grounded. It adds commands for running,
 * sprinting, jumping, crouching, shooting, halting, bouncing, upgrading, downgrading and instant
 * death, and its Y velocity is read as an int.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HuntForTheOneRing.Interfaces
{
    interface IGollum: IGameObject, IUpdatable, IDrawable, IRigidBody, ICollidable, IBoundable
    {
        IGollumConditionState ConditionState { get; set; }
        IGollumMovementState MovementState { get; set; }
        PlayerIndex PlayerIndex { get; }
        int KillStreak { get; set; }
        bool CanJump { get; set; }
        bool IsDowngrading { get; set; }
        bool IsGrounded { get; set; }

        int GetYVelocity();
        void RunRight();
        void RunLeft();
        void Sprint();
        void Jump();
        void Crouch();
        void Upgrade();
        void Downgrade();
        void InstaKill();
        void Shoot();
        void Halt();
        void Bounce();
        void GroundMe();
        void SetYVelocityZero();
        void StrollRight();
        void Possess();
        void Reset();
    }
}
