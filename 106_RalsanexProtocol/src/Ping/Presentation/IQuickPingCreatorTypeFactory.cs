/*
 * A typed factory that builds a quick ping service from the ping and Ethernet port page models.
 * Its Release method takes back a service obtained from CreateQuickPingManager.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface IQuickPingCreatorTypeFactory : ITypedFactory
    {
        IQuickPingService CreateQuickPingManager(PingPageModel pingPageModel, EthernetPortPageModel portPageModel);

        void Release(IQuickPingService quickPingService);
    }
}
