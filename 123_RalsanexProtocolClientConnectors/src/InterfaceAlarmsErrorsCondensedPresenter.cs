/*
 * Drives one interface alarms-and-errors view from the instrument's interface setup model. The
 * constructor stores its dependencies, then creates and registers two child presenters from the
 * factory. One child is bound to the view's alarms part and the other to its errors part, and both
 * share the same model provider. Once models are connected, each delivered setup object updates
 * the stored interface type. That type is mapped to a test mode, which the view uses to resize
 * itself.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceAlarmsErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly IInterfaceAlarmsErrorsView m_view;
        private readonly IInterfaceAlarmsErrorsModelProvider m_modelProvider;
        private readonly IInterfaceAlarmsErrorsCondensedPresenterFactory m_interfaceAlarmsErrorsPresenterFactory;

        /// <summary>
        /// Holds the last interface type received; it is read only by UpdateCurrentTestView right
        /// after being set.
        /// </summary>
        private InterfaceType m_interfaceType;

        #endregion

        #region Constructors

        public InterfaceAlarmsErrorsCondensedPresenter(    IInterfaceAlarmsErrorsView view,
                                                        IInterfaceAlarmsErrorsModelProvider modelProvider,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IInterfaceAlarmsErrorsCondensedPresenterFactory alarmsErrorsCondensedPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these three are checked here; the distribution manager factory and view item
            // presenter factory go to the base constructor unchecked.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");            
            Guard.ThrowIfParamNull(alarmsErrorsCondensedPresenterFactory, "alarmsErrorsCondensedPresenterFactory");
            
            m_view = view;
            m_modelProvider = modelProvider;
            m_interfaceAlarmsErrorsPresenterFactory = alarmsErrorsCondensedPresenterFactory;

            // Runs last so the factory and provider fields are already set. The children get
            // whatever the view's two properties hold at this moment; on the shown views those are
            // non-null only after the wrap step has run.
            RegisterChildPresenters();
        }
        #endregion

        #region Override DbModelApplicationViewPresenter Methods

        protected override sealed void OnApplicationConnectModels()
        {
            // Subscribes to the model identified by InterfaceSetupRxID at the default delivery
            // rate, routing each delivery to OnInterfaceRxReceivedHandler.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceSetupRxID).To(OnInterfaceRxReceivedHandler).At(default(DeliveryRate)));
        }

        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The direct cast throws InvalidCastException if the delivered object is not an
            // IDbInterfaceSetup.
            m_interfaceType = ((IDbInterfaceSetup)dataModel).InterfaceSelection.Value;

            UpdateCurrentTestView();
        }

        #endregion

        #region Private

        private void UpdateCurrentTestView()
        {
            // Checks run in this order and the first match wins, so a type accepted by several
            // helpers gets the earliest mode. Any type none of the four helpers accepts becomes
            // Other, which hides the errors area on the shown views.
            if (GuiConnectorsUtil.isPdh(m_interfaceType))
            {
               m_view.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Pdh;
            }
            else if (GuiConnectorsUtil.isDsn(m_interfaceType))
            {
                m_view.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Dsn;
            }
            else if (GuiConnectorsUtil.isSonetElectric(m_interfaceType))
            {
                m_view.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sonet;
            }
            else if (GuiConnectorsUtil.isSdhElectric(m_interfaceType))
            {
                m_view.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sdh;
            }
            else
            {
                m_view.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;
            }
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_interfaceAlarmsErrorsPresenterFactory.CreateInterfaceAlarmsCondensedAppControlPresenter(m_view.InterfaceAlarmsView, m_modelProvider));
            RegisterChildPresenter(m_interfaceAlarmsErrorsPresenterFactory.CreateInterfaceErrorsCondensedAppControlPresenter(m_view.InterfaceErrorsView, m_modelProvider));
        }

        #endregion
    }
}
