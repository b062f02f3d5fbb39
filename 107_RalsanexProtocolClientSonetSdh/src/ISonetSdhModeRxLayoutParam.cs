/*
 * Layout parameter contract that exposes the receive-side SonetSdhMode as a read-only value.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    public interface ISonetSdhModeRxLayoutParam : ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeRx { get; }
    }
}
