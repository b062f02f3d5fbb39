/*
 * Shows the Rx optical power reading of a port and is the base for more specific Rx optical
 * presenters. Each of the four lifecycle overrides does its own work and then calls a matching
 * virtual Rx hook, which is empty here, so subclasses can add work without replacing these steps.
 * Connecting the models subscribes to the Rx statistic, delivered one tick delayed. Each update is
 * formatted into power text and an operational range. Connecting the view labels the port Rx.
 * Disconnecting the view resets the power fields to empty and NotAvailable.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class RxTransportOpticalPerPortStatusPresenter : TransportPerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Optical view reference that gives access to the power indicator members.
        /// </summary>
        private readonly ITransportOpticalPerPortStatusView m_transportOpticalPerPortStatusView;
        /// <summary>
        /// Provides the Rx statistic model ID and the Rx interface setup ID.
        /// </summary>
        private readonly IRxOpticalTransportPerPortStatusModelProvider m_modelProvider;
        /// <summary>
        /// Formats the live power value with one decimal place.
        /// </summary>
        private readonly ValueTranslatorDouble m_valueTranslatorDouble;

        #endregion

        /// <summary>
        /// Subclasses pass their own derived provider types here, since the parameter takes any
        /// IRxOpticalTransportPerPortStatusModelProvider.
        /// </summary>
        public RxTransportOpticalPerPortStatusPresenter(ITransportOpticalPerPortStatusView view, IRxOpticalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            m_transportOpticalPerPortStatusView = view;

            m_modelProvider = modelProvider;

            m_valueTranslatorDouble = new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal);
        }

        #region PerPortStatusPresenter.OnApplicationConnectModels(), OnApplicationDisconnectModels()

        protected sealed override void OnTransportPerPortStatusConnectModel( )
        {
            // Statistic updates are delivered one tick delayed rather than instantly.
            ModelDistributionOrder.Add(
                 Distribution
                     .Of(m_modelProvider.OpticalConnectorStatisticRxID)
                     .To(OnOpticalConnectorStatisticReceivedHandler)
                     .At(DeliveryRate.OneTickDelayed));

            // The hook is called after the statistic distribution is queued, so subclass
            // distributions are added after it.
            OnRxTransportPerPortStatusConnectModel();
        }

        protected sealed override void OnTransportPerPortStatusDisconnectModel()
        {
            // The base class has nothing to undo itself, so this step only passes the call on to
            // the subclass hook.
            OnRxTransportPerPortStatusDisconnectModel();
        }

        #endregion

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnTransportPerPortStatusConnectView()
        {
            // The Rx label is set before the subclass hook runs, so the hook can add to the view
            // setup.
            SetPortDirectionLabel(TransmissionDirection.Rx);

            OnRxTransportPerPortStatusConnectView();
        }

        protected sealed override void OnTransportPerPortStatusDisconnectView()
        {
            // Resets to the same empty, NotAvailable state that the statistic handler starts from.
            m_transportOpticalPerPortStatusView.PowerIndicatorText = string.Empty;
            m_transportOpticalPerPortStatusView.PowerIndicatorOperationalRange = Application.UI.PowerLevelOperationalRangeEnum.NotAvailable;

            // Runs after the power fields are cleared, so subclasses clear their own indicators
            // next.
            OnRxTransportPerPortStatusDisconnectView();
        }
        
        #endregion

        #region PerPortStatusPresenter (abstract) Members

        /// <summary>
        /// Empty hook that subclasses override to queue extra distributions.
        /// </summary>
        protected virtual void OnRxTransportPerPortStatusConnectModel()
        {
        }

        protected virtual void OnRxTransportPerPortStatusDisconnectModel()
        {
        }

        protected virtual void OnRxTransportPerPortStatusConnectView()
        {
        }

        protected virtual void OnRxTransportPerPortStatusDisconnectView()
        {
        }
        
        #endregion

        #region Model Received Handlers

        private void OnOpticalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Reads the incoming model as the Rx optical statistic subscribed above.
            IDbOpConnStatisticRx dbOpConnStatisticRx = (dataModel as IDbOpConnStatisticRx);
            
            // Defaults that are shown if the helper leaves the ref values unchanged.
            string text = string.Empty;
            PowerLevelOperationalRangeEnum operationalRange = PowerLevelOperationalRangeEnum.NotAvailable;

            // The base helper turns the live power state, power value and power status into the
            // display text and operational range through ref.
            SetOpticalConnectorStatistic(dbOpConnStatisticRx.LivePowerLevel.State, dbOpConnStatisticRx.LivePowerLevel.Value, dbOpConnStatisticRx.PowerStatus.Value, ref text, ref operationalRange, m_valueTranslatorDouble);

            m_transportOpticalPerPortStatusView.PowerIndicatorText = text;
            m_transportOpticalPerPortStatusView.PowerIndicatorOperationalRange = operationalRange;
        }

        #endregion

        protected override IModelID GetInterfaceModelID()
        {
            // Points this presenter at the Rx interface setup model.
            return m_modelProvider.InterfaceSetupRxID;
        }
    }
}
