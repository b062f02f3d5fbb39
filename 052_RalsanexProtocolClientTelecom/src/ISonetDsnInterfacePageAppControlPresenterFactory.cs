/*
 * Factory contract for interface-page presenters. It exposes the DSN/PDH and SONET/SDH presenter
 * factories and adds its own creators for framing and DS1 loopback presenters. Each creator takes
 * the view that the returned presenter will drive.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnInterfacePageAppControlPresenterFactory : IInterfacePageAppControlPresenterFactory,
                                                                        ITypedFactory
    {
        IDsnPdhInterfacePageAppControlPresenterFactory DsnPdhInterfacePageAppControlPresenterFactory { get; }
        ISonetSdhInterfacePageAppControlPresenterFactory SonetSdhInterfacePageAppControlPresenterFactory { get; }

        /// <summary>
        /// The Tx and Rx framing presenters take the same view type, so the direction is decided
        /// only by which creator is called.
        /// </summary>
        TxFramingConfigurationPresenter CreateTxFramingConfigurationControlPresenter(
            IFramingConfigurationControlView view);

        RxFramingConfigurationPresenter CreateRxFramingConfigurationControlPresenter(
            IFramingConfigurationControlView view);

        Ds1LoopbackAppControlPresenter CreateDs1LoopbackAppControlPresenter(IDs1LoopbackAppControlView view);
    }
}
