/*
 * Receive-side Ds3 test area with IDs for configuration, statistics, FEAC statistics, signal
 * autodetect and the four EPMS objects (G826 and M2100, near and far end). Only configuration has
 * a controller here; the other objects are reached by ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITADs3Rx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID StatisticID { get; }

        IDbObjectID FeacStatisticID { get; }

        IDbObjectID EpmsStatisticG826IsmNearID { get; }

        IDbObjectID EpmsStatisticM2100IsmNearID { get; }

        IDbObjectID EpmsStatisticG826IsmFarID { get; }

        IDbObjectID EpmsStatisticM2100IsmFarID { get; }

        IDbObjectID SignalAutoDetectStatisticID { get; }

        IDbDs3ConfigurationRxCtrl ConfigurationOperation { get; }

        #endregion

    }
}
