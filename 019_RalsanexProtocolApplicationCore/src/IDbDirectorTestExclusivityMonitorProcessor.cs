using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the ctrl part in charge of managing the test director exclusivity.
    /// </summary>
    public interface IDbDirectorTestExclusivityMonitorProcessor : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Set the exclusive identifier for the test director
        /// </summary>
        /// <param name="id">Id of the director</param>
        void SetExclusiveDirector(OrganizationID id);

        /// <summary>
        /// Removes the exclusive information about the specified exclusive director. If the the passed id does not match the current exclusive director this procedure is ignore.
        /// </summary>
        /// <param name="id">Id associated to the director exclusivity to remove.</param>
        void RemoveExclusivity(OrganizationID id);
    }
}
