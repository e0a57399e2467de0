namespace HuntForTheOneRing.Interfaces
{
    // ReSharper disable once InconsistentNaming
    interface ISpawner
    {
        ISpawnerState SpawningState { get; set; }

        /// <summary>
        /// Returns a bool, so callers can tell whether activation took effect.
        /// </summary>
        bool ActivateSpawner();
    }
}
