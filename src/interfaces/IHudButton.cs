/*
 * Declares a HUD component that can also be pressed through Press.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IHudButton : IHudComponent
    {
        void Press();
    }
}
