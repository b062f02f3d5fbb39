namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface is used to provide the test category to a synchro object.
    /// </summary>
    public interface ITestCategory : ISynchroObject, IOrderedEntity
    {
        /// <summary>
        /// Ordered entity, so categories keep a position via neighbour identifiers.
        /// </summary>
        string DisplayName { get; }
        string Type { get; }
        string SubType { get; }
    }
}
