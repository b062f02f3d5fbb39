/*
 * Transmit-side E1 test area with configuration and injection IDs and their controllers.
 * InjectionOperation is the full IDbE1InjectionCtrl, with alarm, error and spare-bit setters.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITAE1Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbE1ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbE1InjectionCtrl InjectionOperation { get; }

        #endregion

    }

}
