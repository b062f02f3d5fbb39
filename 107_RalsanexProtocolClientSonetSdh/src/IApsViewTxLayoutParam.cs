/*
 * Supplies layout parameters for the transmit Aps view, exposing the transmit-side SonetSdhMode.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IApsViewTxLayoutParam : ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeTx { get; }
    }
}
