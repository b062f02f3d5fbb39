using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of OhStm0eRxPresenter, which reads only the IOhRxModelProvider members.
    public interface IOhStm0eRxModelProvider : IOhRxModelProvider
    {
    }
}
