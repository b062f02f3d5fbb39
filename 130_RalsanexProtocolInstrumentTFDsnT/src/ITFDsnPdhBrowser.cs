/*
 * Common Dsn/Pdh browser that adds the setup controller to the setup-ID browser it extends.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITFDsnPdhBrowser : ITFSetupIDBrowser
    {
        #region Properties

        IDbDsnPdhSetupCtrl Setup { get; }

        #endregion
    }

}
