namespace HuntForTheOneRing.Interfaces
{
    /// <summary>
    /// An empty marker interface that tags stationary objects by type alone.
    /// </summary>
    interface IStationary
    {
    }
}
