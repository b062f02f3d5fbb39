namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Browser of the interface feature for the receive side: the interface setup and its object ID.
    /// </summary>
    public interface ITFInterfaceBrowserRx : ITFInterfaceSetupBrowser
    {
    }
}
