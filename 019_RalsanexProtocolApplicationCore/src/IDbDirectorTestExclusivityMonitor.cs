using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the class in charge of managing the test director exclusivity.
    /// </summary>
    public interface IDbDirectorTestExclusivityMonitor : IDbObject
    {
        /// <summary>
        /// Provides the information about the current exclusive director.
        /// </summary>
        IDbData<OrganizationID> ExclusiveDirector { get; }
    }
}
