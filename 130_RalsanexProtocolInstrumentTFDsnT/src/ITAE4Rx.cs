/*
 * Receive-side E4 test area with IDs for configuration, statistics and the four EPMS objects (G826
 * and M2100, near and far end). Only configuration has a controller, and this side has no
 * injection ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE4Rx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID StatisticID { get; }

        IDbObjectID EpmsStatisticG826IsmNearID { get; }

        IDbObjectID EpmsStatisticM2100IsmNearID { get; }

        IDbObjectID EpmsStatisticG826IsmFarID { get; }

        IDbObjectID EpmsStatisticM2100IsmFarID { get; }

        IDbE4ConfigurationRxCtrl ConfigurationOperation { get; }

        #endregion

    }
}
