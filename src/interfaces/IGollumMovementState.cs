/*
 * Gollum movement state that handles running, jumping, crouching, shooting, halting and bouncing,
 * and reports whether it faces right, is jumping or is crouched.
 */
using System;

namespace HuntForTheOneRing.Interfaces
{
    interface IGollumMovementState: IUpdatable
    {
        void RunRight();
        void RunLeft();

        void Jump();
        void Crouch();
        void Shoot();
        void Halt();
        void Bounce();


        Boolean IsRight();
        Boolean IsJumping();
        Boolean IsCrouched();
    }
}
