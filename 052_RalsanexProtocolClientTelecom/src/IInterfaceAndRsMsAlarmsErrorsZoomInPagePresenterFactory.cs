/*
 * Factory for the detailed presenters of the interface and RsMs zoom-in page.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        /// <summary>
        /// This method returns the detailed interface presenter. As in the condensed factory, only
        /// the interface presenter receives a model provider.
        /// </summary>
        InterfaceAlarmsErrorsDetailedPresenter CreateInterfaceAlarmsErrorsAppControlPresenter(IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);

        RsMsAlarmsErrorsDetailedPresenter CreateRsMsAlarmsErrorsDetailedPresenter(IRsMsAlarmsErrorsView view);
    }
}
