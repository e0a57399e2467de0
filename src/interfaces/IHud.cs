/*
 * Declares a HUD that is updated, drawn and holds addable, removable components.
 */
namespace HuntForTheOneRing.Interfaces
{
    internal interface IHud : IDrawable, IUpdatable
    {
        void AddComponent(IHudComponent component);

        void RemoveComponent(IHudComponent component);
    }
}
