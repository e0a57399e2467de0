/*
 * Updatable, drawable game screen that holds its set of controllers.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IGameState: IUpdatable, IDrawable
    {
        IController[] Controllers { get; set; }
    }
}
