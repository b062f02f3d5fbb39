/*
 * Presenter for the DS1 pattern alarm and error page. On top of what AlarmErrorPresenter receives,
 * it takes a factory that builds one child presenter per sub-view, and it registers all three
 * children at construction. Each child is bound to the matching view property of the page. Only
 * the interface child also gets the model provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhDs1PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhDs1PatternAlarmErrorView m_view;
        private readonly IDsnPdhDs1PatternAlarmErrorModelProvider m_modelProvider;

        private readonly IDsnPdhDs1PatternAlarmErrorPresenterFactory m_ds1PatternAlarmErrorPresenterFactory;

        public DsnPdhDs1PatternAlarmErrorPresenter(IDsnPdhDs1PatternAlarmErrorView view, 
            IDsnPdhDs1PatternAlarmErrorModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhDs1PatternAlarmErrorPresenterFactory ds1PatternAlarmErrorPresenterFactory,
            IAlarmErrorLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, 
                    layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is null-checked here; the view and the model provider go straight
            // to the base constructor.
            Guard.ThrowIfParamNull(ds1PatternAlarmErrorPresenterFactory, "ds1PatternAlarmErrorPresenterFactory");
            // These fields must be assigned before RegisterChildPresenters runs, because it reads
            // all three of them.
            m_view = view;
            m_modelProvider = modelProvider;
            m_ds1PatternAlarmErrorPresenterFactory = ds1PatternAlarmErrorPresenterFactory;
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // The view properties are read at this point, so the page's wrap step must already
            // have filled them; otherwise the children are built with null views.
            RegisterChildPresenter(
                m_ds1PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(
                    m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(
                m_ds1PatternAlarmErrorPresenterFactory.CreateDs1AlarmsErrorsAppControlPresenter(
                    m_view.Ds1AlarmsErrorsView));
            // The interface child is the only one handed the model provider, passed as this page's
            // provider type.
            RegisterChildPresenter(
                m_ds1PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(
                    m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
