namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface defines the protocol and the entity type
    /// </summary>
    public interface IProtocolInformation
    {
        /// <summary>
        /// Entity and protocol type names identify how a protocol message is routed.
        /// </summary>
        string EntityType { get; }

        string ProtocolType { get; }
    }
}
