namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// HOP/LOP interface configuration of a coupled test: the transmit and the receive providers together.
    /// </summary>
    // Declared nowhere; written from the coupled SONET/SDH and SONET-DSn scenario publishers (052), which hand out the
    // SONET/SDH feature publisher under this name.
    public interface IHopLopCoupledInterfaceConfigurationModelProvider : IHopLopTxInterfaceConfigurationModelProvider, IHopLopRxInterfaceConfigurationModelProvider
    {
    }
}
