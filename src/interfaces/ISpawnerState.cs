namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface ISpawnerState : IUpdatable
    {
        /// <summary>
        /// A state can be aborted, in addition to the per-frame Update.
        /// </summary>
        void AbortSpawning();
    }
}
