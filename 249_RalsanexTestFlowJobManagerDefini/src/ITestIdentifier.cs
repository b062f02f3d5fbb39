using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface is used to provide the test identifier.
    /// </summary>
    public interface ITestIdentifier : ISynchroObject, IOrderedEntity
    {
        /// <summary>
        /// Ordered entity; AggregatedIdentifier combines the custom identifiers into one string.
        /// </summary>
        string AggregatedIdentifier { get; }
        string GroupId { get; }
        List<ICustomIdentifier> CustomIdentifiers { get; }
    }
}
