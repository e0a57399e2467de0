/*
 * Boss condition state that reports whether it is normal, takes damage and uses its special power.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IBossConditionState : IUpdatable
    {
        bool IsNormal();
        void GetHurt();
        void SpecialPower();
    }
}
