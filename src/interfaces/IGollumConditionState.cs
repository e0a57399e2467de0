/*
 * Gollum condition state: an alpha color, upgrade and downgrade, and queries for crouching,
 * shooting, transition, death and size.
 */
using Microsoft.Xna.Framework;

namespace HuntForTheOneRing.Interfaces
{
    interface IGollumConditionState: IUpdatable
    {
        Color Alpha { get; }

        void Upgrade();
        void Downgrade();
        bool CanCrouch();
        bool CanShoot();
        bool IsInTransition();
        bool IsDead();
        bool IsBig();
    }
}
