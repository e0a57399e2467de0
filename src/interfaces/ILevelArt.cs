/*
 * Marks level art as an object that is updated and drawn.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface ILevelArt : IUpdatable, IDrawable
    {
    }
}
