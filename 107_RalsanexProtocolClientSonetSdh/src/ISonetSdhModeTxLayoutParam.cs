/*
 * Layout parameter contract that exposes the transmit-side SonetSdhMode as a read-only value.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    public interface ISonetSdhModeTxLayoutParam : ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeTx { get; }
    }
}
