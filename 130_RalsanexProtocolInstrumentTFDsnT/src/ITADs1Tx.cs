/*
 * Transmit-side Ds1 test area. It gives IDs for configuration, injection, FDL injection, FDL
 * statistics and loopcode statistics, and controllers for configuration, injection and FDL
 * injection. The injection controller is IDbDs1InjectionCtrl, not the Rx variant.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITADs1Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbObjectID FdlInjectionID { get; }

        IDbObjectID FdlStatisticID { get; }

        IDbObjectID LoopcodeStatisticID { get; }

        IDbDs1ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbDs1InjectionCtrl InjectionOperation { get; }

        IDbDs1FdlInjectionCtrl FdlInjectionOperation { get; }

        #endregion

    }

}
