using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of OhSdhRxPresenter, which reads only the IOhRxModelProvider members.
    public interface IOhSdhRxModelProvider : IOhRxModelProvider
    {
    }
}
