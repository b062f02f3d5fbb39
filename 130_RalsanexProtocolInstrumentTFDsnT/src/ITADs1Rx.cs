/*
 * Receive-side Ds1 test area. It gives object IDs for configuration, injection, statistics, FDL
 * statistics, fractional T1, EPMS, signal autodetect and loopcode injection and statistics. It
 * also gives three controllers, for configuration, injection and loopcode injection; every other
 * object is reached only by its ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITADs1Rx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbObjectID StatisticID { get; }

        IDbObjectID FdlStatisticID { get; }

        IDbObjectID FractionalT1StatisticID { get; }

        /// <summary>
        /// There are four EPMS IDs in all: G826 and M2100, each for the near and the far end.
        /// </summary>
        IDbObjectID EpmsStatisticG826IsmNearID { get; }

        IDbObjectID EpmsStatisticM2100IsmNearID { get; }

        IDbObjectID EpmsStatisticG826IsmFarID { get; }

        IDbObjectID EpmsStatisticM2100IsmFarID { get; }

        IDbObjectID SignalAutoDetectStatisticID { get; }

        IDbObjectID LoopcodeInjectionID { get; }

        IDbObjectID LoopcodeStatisticID { get; }

        IDbDs1ConfigurationRxCtrl ConfigurationOperation { get; }

        IDbDs1InjectionRxCtrl InjectionOperation { get; }

        IDbDs1LoopcodeInjectionRxCtrl LoopcodeInjectionOperation { get; }

        #endregion

    }
}
