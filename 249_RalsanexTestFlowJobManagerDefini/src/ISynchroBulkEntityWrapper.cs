namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Get all the bulk entities related to the synchro.
    /// </summary>
    /// <typeparam name="T">T should be ISynchroObjecti type</typeparam>
    public interface ISynchroBulkEntityWrapper<T> : ISynchroEntityWrapper
        where T : ISynchroObject
    {
        /// <summary>
        /// Batch of entities of one type sent as a single synchronization message.
        /// </summary>
        System.Collections.Generic.List<T> Entities { get; }
    }
}
