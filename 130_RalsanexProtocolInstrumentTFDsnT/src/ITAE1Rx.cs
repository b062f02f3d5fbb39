/*
 * Receive-side E1 test area with IDs for configuration, injection, statistics, fractional E1
 * statistics and the four EPMS objects. Its injection controller is the Rx variant, which only
 * sets payload content and Rx/Tx timeslot sync.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE1Rx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbObjectID StatisticID { get; }

        IDbObjectID FractionalE1StatisticID { get; }

        IDbObjectID EpmsStatisticG826IsmNearID { get; }

        IDbObjectID EpmsStatisticM2100IsmNearID { get; }

        IDbObjectID EpmsStatisticG826IsmFarID { get; }

        IDbObjectID EpmsStatisticM2100IsmFarID { get; }

        IDbE1ConfigurationRxCtrl ConfigurationOperation { get; }

        IDbE1InjectionRxCtrl InjectionOperation { get; }

        #endregion

    }
}
