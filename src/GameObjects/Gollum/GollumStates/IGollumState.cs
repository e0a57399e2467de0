/*
 * State contract for Gollum that exposes the current sprite and reacts to six player actions.
 */
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing.GameObjects.Gollum.GollumStates
{
    interface IGollumState
    {
        ISprite Sprite { get; }
        void RunRight();
        void RunLeft();
        void Jump();
        void Crouch();
        void Shoot();
        void Halt();
    }
}
