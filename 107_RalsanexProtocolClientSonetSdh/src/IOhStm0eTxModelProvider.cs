using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of OhStm0eTxPresenter, which reads only the IOhTxModelProvider members.
    public interface IOhStm0eTxModelProvider : IOhTxModelProvider
    {
    }
}
