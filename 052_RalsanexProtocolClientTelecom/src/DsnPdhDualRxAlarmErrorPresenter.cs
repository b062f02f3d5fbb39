/*
 * Drives the dual-receiver alarm and error page. It hands the view, model provider and layout
 * parameters to the base presenter, then builds one child presenter per box. The set of boxes that
 * get presenters is fixed once, in the constructor, from the layout parameter's DsnPdhMappingTx.
 * When the view connects, the same value goes to the view's UpdateLayout, so the boxes shown are
 * the ones that have presenters. Child presenters receive the view's box properties, which hold
 * null unless the page has already wrapped its controls.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhDualRxAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhDualRxAlarmErrorView m_view;
        private readonly IDsnPdhDualRxAlarmErrorPresenterFactory m_dualRxAlarmErrorPresenterFactory;
        private readonly IDsnPdhDualRxAlarmErrorModelProvider m_modelProvider;
        /// <summary>
        /// This value is read twice: at construction to pick the presenters, and on view connect to
        /// pick the layout.
        /// </summary>
        private IIDsnPdhDualRxAlarmErrorPageLayoutParam LayoutParam { get; set; }

        public DsnPdhDualRxAlarmErrorPresenter(
            IDsnPdhDualRxAlarmErrorView view,             
            IDsnPdhDualRxAlarmErrorModelProvider modelProvider,
            Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager,
            Application.ModelServices.IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhDualRxAlarmErrorPresenterFactory dualRxAlarmErrorPresenterFactory,
            IIDsnPdhDualRxAlarmErrorPageLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(
                   view,
                   modelProvider,
                   modelDistributionManager,
                   viewItemPresenterFactory,
                   layoutParam,
                   errorInjectionConfigCtrlStripSizeSetterParam,
                   errorInjectionPresenterFactory)            
        {
            // The view and modelProvider arguments are not checked in this constructor, but
            // RegisterChildPresenters reads both of them below.
            Guard.ThrowIfParamNull(dualRxAlarmErrorPresenterFactory, "dualRxAlarmErrorPresenterFactory");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_dualRxAlarmErrorPresenterFactory = dualRxAlarmErrorPresenterFactory;

            // Runs last, after every field it reads has been assigned. Moved above the
            // assignments, it would dereference null fields.
            RegisterChildPresenters();
        }

        protected override void OnApplicationConnectView()
        {
            // Uses the same mapping value as RegisterChildPresenters, so the boxes shown here
            // match the presenters registered. The view method sets only visibility and positions
            // and creates no presenters.
            m_view.UpdateLayout(LayoutParam.DsnPdhMappingTx);
        }

        private void RegisterChildPresenters()
        {
            // The interface and pattern presenters are registered for every mapping, which matches
            // the interface box and BERT group that UpdateLayout never hides.
            RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsZoomInBoxPresenter(m_view.InterfaceDualRxAlarmsErrorsZoomInBoxView,
                                                                                                                    m_modelProvider.InterfaceDualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                    LayoutParam.InterfaceDualRxAlarmsErrorsZoomInBoxLayoutParam));

            RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreatePatternDualRxAlarmsErrorsPresenter(m_view.PatternDualRxAlarmsErrorsView));

            // Example: Ds3Ds1 registers four children (interface, pattern, DS3 and DS1). A mapping
            // with no case registers only the first two. Model providers and layout parameters for
            // boxes outside the mapping are never read.
            switch (LayoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3:
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateDs3AlarmsErrorsZoomInBoxPresenter(m_view.Ds3DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                      m_modelProvider.Ds3DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                      LayoutParam.Ds3DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    break;

                case DsnPdhMapping.Ds1:
                    // DS1 alone uses the DS1 box and its layout parameter, and UpdateLayout moves
                    // that box into the middle slot.
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateDs1AlarmsErrorsZoomInBoxPresenter(m_view.Ds1DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                       m_modelProvider.Ds1DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                       LayoutParam.Ds1DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    break;

                case DsnPdhMapping.Ds3Ds1:
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateDs3AlarmsErrorsZoomInBoxPresenter(m_view.Ds3DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                      m_modelProvider.Ds3DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                      LayoutParam.Ds3DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateDs1AlarmsErrorsZoomInBoxPresenter(m_view.Ds1DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                       m_modelProvider.Ds1DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                       LayoutParam.Ds1DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    break;

                // For Ds3E1 the DS3 presenter is also registered, matching the DS3 box that
                // UpdateLayout shows.
                case DsnPdhMapping.Ds3E1:
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateDs3AlarmsErrorsZoomInBoxPresenter(m_view.Ds3DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                      m_modelProvider.Ds3DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                      LayoutParam.Ds3DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    // E1 has its own box, model provider and layout parameter, and UpdateLayout
                    // places that box in the right slot.
                    RegisterChildPresenter(m_dualRxAlarmErrorPresenterFactory.CreateE1AlarmsErrorsZoomInBoxPresenter(m_view.E1DualRxAlarmsErrorsZoomInBoxView,
                                                                                                                      m_modelProvider.E1DualRxAlarmsErrorsZoomInBoxModelProvider,
                                                                                                                      LayoutParam.E1DualRxAlarmsErrorsZoomInBoxLayoutParam));
                    break;                
            }
        }
    }
}
