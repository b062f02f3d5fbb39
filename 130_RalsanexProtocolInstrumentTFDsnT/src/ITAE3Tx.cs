/*
 * Transmit-side E3 test area: configuration and injection IDs, written through
 * IDbE3ConfigurationTxCtrl and IDbE3InjectionCtrl.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE3Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbE3ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbE3InjectionCtrl InjectionOperation { get; }

        #endregion

    }

}
