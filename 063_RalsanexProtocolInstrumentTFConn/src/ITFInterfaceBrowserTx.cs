namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Browser of the interface feature for the transmit side: the interface setup and its object ID.
    /// </summary>
    public interface ITFInterfaceBrowserTx : ITFInterfaceSetupBrowser
    {
    }
}
