/*
 * Transmit-side E2 test area: configuration and injection IDs, written through
 * IDbE2ConfigurationTxCtrl and IDbE2InjectionCtrl.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE2Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbE2ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbE2InjectionCtrl InjectionOperation { get; }

        #endregion

    }

}
