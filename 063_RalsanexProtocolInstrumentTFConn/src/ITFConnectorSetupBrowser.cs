using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Connector setup access is shared by both the Rx and Tx connector browsers.
    /// </summary>
    public interface ITFConnectorSetupBrowser : ITFSetupIDBrowser
    {
        // \brief
        // Operation object for accessing the connector setup
        //
        IDbConnectorSetupCtrl Setup { get; }
    }
}
