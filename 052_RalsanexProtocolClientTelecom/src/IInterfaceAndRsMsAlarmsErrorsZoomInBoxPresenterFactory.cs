/*
 * Factory for the condensed presenters of the interface and RsMs zoom-in box. The interface
 * presenter takes a view and a model provider, while the RsMs presenter takes only its view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IInterfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        InterfaceAlarmsErrorsCondensedPresenter CreateInterfaceAlarmsErrorsCondensedPresenter(IInterfaceAlarmsErrorsView view, IInterfaceAlarmsErrorsModelProvider modelProvider);

        RsMsAlarmsErrorsCondensedPresenter CreateRsMsAlarmsErrorsCondensedPresenter(IRsMsAlarmsErrorsView view);
    
    }
}
