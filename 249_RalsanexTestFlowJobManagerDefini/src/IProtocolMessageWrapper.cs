namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface  wraps JobId and the entity and returns the entity.
    /// </summary>
    public interface IProtocolMessageWrapper<out T> : ISynchroEntityWrapper
        where T : IProtocolInformation
    {
        /// <summary>
        /// Covariant output, so a wrapper of a derived protocol type converts to one of its base.
        /// </summary>
        T Entity { get; }
    }
}
