using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of OhSonetTxPresenter, which reads only the IOhTxModelProvider members.
    public interface IOhSonetTxModelProvider : IOhTxModelProvider
    {
    }
}
