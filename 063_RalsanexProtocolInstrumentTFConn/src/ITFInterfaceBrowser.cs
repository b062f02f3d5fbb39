namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Browser of the interface feature for either direction: the interface setup and its object ID.
    /// </summary>
    public interface ITFInterfaceBrowser : ITFInterfaceSetupBrowser
    {
    }
}
