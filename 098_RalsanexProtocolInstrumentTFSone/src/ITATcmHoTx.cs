/*
 * Tcm transmit browser, like ITATcmHoRx but without a statistic ID. Its injection and
 * configuration controls are the Tx variants.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface ITATcmHoTx : IBrowser
    {
        IDbObjectID TcmInjectionID
        {
            get;
        }

        IDbObjectID TcmConfigurationID
        {
            get;
        }

        IDbTcmInjectionTxCtrl TcmInjectionOperation
        {
            get;
        }

        IDbTcmConfigurationTxCtrl TcmConfigurationOperation
        {
            get;
        }
    }
}
