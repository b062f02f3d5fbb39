/*
 * Presenter for the page form of the interface and RS/MS alarm and error display. It relies on
 * AlarmErrorPresenter for the shared page behavior and adds a factory that builds two child
 * presenters, one for the interface view and one for the detailed RS/MS view. Both children are
 * created and registered in the constructor from the view's properties. Only the interface child
 * receives the model provider. Unlike the zoom-in box presenter, it connects no models of its own
 * here.
 */
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter du page des interfaces et des RS/MS alarms et erreurs dans un boite agrandissable
    /// </summary>
    public class InterfaceAndRsMsAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        #region Membres

        /// <summary>
        /// The view and the model provider are also passed to the base. These copies let
        /// RegisterChildPresenters reach the view's sub-view properties and the provider.
        /// </summary>
        private readonly IInterfaceAndRsMsAlarmsErrorsZoomInView m_view;
        private readonly IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider m_modelProvider;

        private readonly IInterfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory
            m_interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory;

        #endregion

        #region Interface fonctionnel

        /// <summary>
        /// Constructeur du presenter 
        /// </summary>
        /// <param name="view">Instance du view</param>
        /// <param name="modelProvider">Instance du model provider</param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        /// <param name="interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory"></param>
        /// <param name="layoutParam">Param</param>
        /// <param name="errorInjectionConfigCtrlStripSizeSetterParam"></param>
        /// <param name="errorInjectionPresenterFactory"></param>
        public InterfaceAndRsMsAlarmsErrorsZoomInPresenter(
            IInterfaceAndRsMsAlarmsErrorsZoomInView view,
            IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IInterfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory
                interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory,
            IAlarmErrorLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory,
            layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is null-checked in this class; the other arguments are passed to
            // the base unchecked here.
            Guard.ThrowIfParamNull(interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory,
                "interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory = interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory;

            // This has to run after the three assignments above, because it reads each of those
            // fields.
            RegisterChildPresenters();
        }
        #endregion

        #region Enfants presenters

        private void RegisterChildPresenters()
        {
            // The view's sub-view properties are read at construction, so the view must already
            // expose them; unset properties reach the factory as null.
            RegisterChildPresenter(
                m_interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory.
                CreateInterfaceAlarmsErrorsAppControlPresenter(
                m_view.InterfaceAlarmsErrorsView, m_modelProvider));
            // The RS/MS child gets only its view and no model provider.
            RegisterChildPresenter(
                m_interfaceAndRsMsAlarmsErrorsZoomInPagePresenterFactory.
                CreateRsMsAlarmsErrorsDetailedPresenter(
                m_view.RsMsAlarmsErrorsView));
        }

        #endregion
    }
}
