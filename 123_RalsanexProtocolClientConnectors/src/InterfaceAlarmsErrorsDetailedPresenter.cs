/*
 * Connects the detailed alarms-and-errors view to the interface setup model, in the same way the
 * condensed presenter does for its view. At construction it validates and stores the view, the
 * model provider and the detailed presenter factory. It then builds an alarms child presenter and
 * an errors child presenter for the view's two parts. After model connection, each setup delivery
 * records the selected interface type and pushes the matching test mode to the view.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceAlarmsErrorsDetailedPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly IInterfaceAlarmsErrorsView m_view;
        private readonly IInterfaceAlarmsErrorsModelProvider m_modelProvider;
        private readonly IInterfaceAlarmsErrorsDetailedPresenterFactory m_interfaceAlarmsErrorsDetailedPresenterFactory;

        /// <summary>
        /// Last interface type taken from a setup delivery; it only feeds the mode mapping below.
        /// </summary>
        private InterfaceType m_interfaceType;

        #endregion

        #region Constructors

        public InterfaceAlarmsErrorsDetailedPresenter(    IInterfaceAlarmsErrorsView view,
                                                        IInterfaceAlarmsErrorsModelProvider modelProvider,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IInterfaceAlarmsErrorsDetailedPresenterFactory interfaceAlarmsErrorsDetailedPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The two base-only dependencies are not checked here and are passed through as given.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");            
            Guard.ThrowIfParamNull(interfaceAlarmsErrorsDetailedPresenterFactory, "interfaceAlarmsErrorsDetailedPresenterFactory");
            
            m_view = view;
            m_modelProvider = modelProvider;
            m_interfaceAlarmsErrorsDetailedPresenterFactory = interfaceAlarmsErrorsDetailedPresenterFactory;

            // Placed after the field assignments because it reads the factory, the provider and
            // the view's alarms and errors properties.
            RegisterChildPresenters();
        }
        #endregion

        #region Override DbModelApplicationViewPresenter Methods

        protected override sealed void OnApplicationConnectModels()
        {
            // One subscription covers this presenter: deliveries of the interface setup model go
            // to OnInterfaceRxReceivedHandler at the default rate.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceSetupRxID).To(OnInterfaceRxReceivedHandler).At(default(DeliveryRate)));
        }

        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Assumes every delivery on this subscription is an IDbInterfaceSetup; any other
            // object makes the cast throw.
            m_interfaceType = ((IDbInterfaceSetup)dataModel).InterfaceSelection.Value;

            UpdateCurrentTestView();
        }

        #endregion

        #region Private

        private void RegisterChildPresenters()
        {
            // Both children share m_modelProvider and receive the view parts as they stand at
            // construction time.
            RegisterChildPresenter(m_interfaceAlarmsErrorsDetailedPresenterFactory.CreateInterfaceAlarmsDetailedAppControlPresenter(m_view.InterfaceAlarmsView, m_modelProvider));
            RegisterChildPresenter(m_interfaceAlarmsErrorsDetailedPresenterFactory.CreateInterfaceErrorsDetailedAppControlPresenter(m_view.InterfaceErrorsView, m_modelProvider));
        }

        private void UpdateCurrentTestView()
        {
            // The first helper that accepts the type decides the mode. A type that none of the
            // four helpers accepts falls to Other, which collapses the group box and hides the
            // errors control.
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

        #endregion
    }
}
