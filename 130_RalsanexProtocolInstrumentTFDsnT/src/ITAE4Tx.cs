/*
 * Transmit-side E4 test area: configuration and injection IDs, written through
 * IDbE4ConfigurationTxCtrl and IDbE4InjectionCtrl.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE4Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbE4ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbE4InjectionCtrl InjectionOperation { get; }

        #endregion
    }
}
