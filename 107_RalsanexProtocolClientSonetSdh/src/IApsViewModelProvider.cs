using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of ApsViewPresenter, which reads none of its own (its Tx and Rx child presenters read IApsViewTxModelProvider and IApsViewRxModelProvider).
    public interface IApsViewModelProvider : IModelProvider
    {
    }
}
