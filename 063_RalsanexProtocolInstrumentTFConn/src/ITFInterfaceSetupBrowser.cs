using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Interface-level counterpart of ITFConnectorSetupBrowser.
    /// </summary>
    public interface ITFInterfaceSetupBrowser : ITFSetupIDBrowser
    {
        // \brief
        // Operation object for accessing the interface setup
        //
        IDbInterfaceSetupCtrl Setup { get; }
    }
}
