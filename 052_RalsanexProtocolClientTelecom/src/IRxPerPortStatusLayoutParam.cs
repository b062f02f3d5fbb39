using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Layout parameter that picks the receive port shown by a per port status panel.
    /// </summary>
    [SdkReference(ReferenceStage.Development)]
    public interface IRxPerPortStatusLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Gets the port for which transport statistics should be displayed.
        /// </summary>
        PortPosition RxPortPosition { get; }
    }
}
