/*
 * Declares an updatable module tied to a parent level, with PreLevelBuildLoad and
 * PostLevelBuildLoad hooks.
 */
namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    internal interface ILevelModule : IUpdatable
    {
        ILevelManager ParentLevel { get; }

        void PreLevelBuildLoad();
        
        void PostLevelBuildLoad();
    }
}
