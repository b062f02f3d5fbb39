/*
 * Transmit-side Ds3 test area. It gives IDs for configuration, injection and FEAC injection, each
 * with a matching controller, so every listed object can be both located and written.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITADs3Tx : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbObjectID InjectionID { get; }

        IDbObjectID FeacInjectionID { get; }

        IDbDs3ConfigurationTxCtrl ConfigurationOperation { get; }

        IDbDs3InjectionCtrl InjectionOperation { get; }

        IDbDs3FeacInjectionCtrl FeacInjectionOperation { get; }

        #endregion

    }

}
