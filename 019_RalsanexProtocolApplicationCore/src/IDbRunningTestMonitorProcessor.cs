using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the ctrl part in charge of managing the monitoring of tests.
    /// </summary>
    public interface IDbRunningTestMonitorProcessor : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Notify that a test has just started on the specified unit and test mode.
        /// </summary>
        /// <param name="id">Id of the instrument under test.</param>
        /// <param name="unitType">Type of the instrument under test.</param>
        void NotifyTestStart(OrganizationID id, UnitType unitType);

        /// <summary>
        /// Notify that a test has just ended on the instrument under test.
        /// </summary>
        void NotifyTestStop();
    }
}
