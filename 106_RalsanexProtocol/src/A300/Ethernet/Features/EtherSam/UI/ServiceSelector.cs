using Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI
{
    /// <summary>
    /// Service selector of the EtherSAM pages: the stream selector's ten buttons, one per service.
    /// </summary>
    public class ServiceSelector : StreamSelector
    {
    }
}
