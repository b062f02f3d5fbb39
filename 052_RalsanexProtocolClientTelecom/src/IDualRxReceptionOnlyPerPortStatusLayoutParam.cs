using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides port position.
    /// </summary>
    public interface IDualRxReceptionOnlyPerPortStatusLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Gets RX only Port position .
        /// </summary>
        /// <value>
        /// RX only Port position.
        /// </value>
        PortPosition RxOnlyPortPosition { get; }
    }
}
