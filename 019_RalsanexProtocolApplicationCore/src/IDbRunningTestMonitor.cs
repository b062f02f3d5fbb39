using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the class in charge of managing the monitoring of tests.
    /// </summary>
    public interface IDbRunningTestMonitor : IDbObject
    {
        /// <summary>
        /// Provides the id of the tested unit.
        /// </summary>
        IDbData<OrganizationID> StartedUnitID { get; }

        /// <summary>
        /// Provides the boolean indicating if an unit is currently under test or not.
        /// </summary>
        IDbData<bool> IsRunning { get; }

        /// <summary>
        /// Provides the type of the tested unit.
        /// </summary>
        IDbData<UnitType> StartedUnitType { get; }
    }
}
