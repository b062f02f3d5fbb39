/*
 * Model provider exposing the quick ping service, typed as the IQuickPingService interface.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ping.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IQuickPingServiceModelProvider : IModelProvider
    {
        IQuickPingService QuickPingModel { get; }
    }
}
