/*
 * Declares an IObserver of light sources that also exposes a linked camera, the lights on screen
 * and Clear.
 */
namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    internal interface ILightSourceManager : IObserver<ILightSource>
    {
        ICamera LinkedCamera { get; }

        ILightSource[] LightsOnScreen { get; }

        void Clear();
    }
}
