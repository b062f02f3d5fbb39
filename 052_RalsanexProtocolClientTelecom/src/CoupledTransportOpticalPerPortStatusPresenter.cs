/*
 * Shows the live status of one coupled optical port by feeding two instrument models into an
 * optical per-port view. Laser injection updates arrive instantly and switch the laser icon on or
 * off. Rx power statistics arrive one tick delayed and are turned into power text and an
 * operational range by the base class helper. Connecting the view labels the port Tx.
 * Disconnecting the view returns the power fields to an empty, NotAvailable state so no stale
 * reading stays on screen.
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
    public class CoupledTransportOpticalPerPortStatusPresenter : TransportPerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Kept as the optical view type so the handlers can set the laser and power members that
        /// the base class view reference does not expose.
        /// </summary>
        private readonly ITransportOpticalPerPortStatusView m_transportOpticalPerPortStatusView;
        /// <summary>
        /// Supplies the injection, Rx statistic and Rx interface setup model IDs used by this
        /// presenter.
        /// </summary>
        private readonly ICoupledOpticalTransportPerPortStatusModelProvider m_modelProvider;
        /// <summary>
        /// Formats the live power value with one decimal place for the power indicator text.
        /// </summary>
        private readonly ValueTranslatorDouble m_valueTranslatorDouble;

        #endregion

        /// <summary>
        /// The view and model provider are passed to the base presenter and also kept here under
        /// their specific types, so both must be non-null.
        /// </summary>
        public CoupledTransportOpticalPerPortStatusPresenter(ITransportOpticalPerPortStatusView view, ICoupledOpticalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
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
            // Injection changes are delivered instantly, so the laser icon follows the laser state
            // without delay.
            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_modelProvider.OpticalConnectorInjectionID)
                    .To(OnOpticalConnectorInjectionReceivedHandler)
                    .At(DeliveryRate.Instant));

            // Statistic updates are delivered one tick delayed rather than instantly.
            ModelDistributionOrder.Add(
                 Distribution
                     .Of(m_modelProvider.OpticalConnectorStatisticRxID)
                     .To(OnOpticalConnectorStatisticReceivedHandler)
                     .At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// Nothing to undo here, because the distributions are added through ModelDistributionOrder
        /// rather than held in this class.
        /// </summary>
        protected sealed override void OnTransportPerPortStatusDisconnectModel()
        {
        }

        #endregion

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnTransportPerPortStatusConnectView()
        {
            // Labels the port Tx, even though the power reading below comes from the Rx statistic
            // model.
            SetPortDirectionLabel(TransmissionDirection.Tx);
        }

        protected sealed override void OnTransportPerPortStatusDisconnectView()
        {
            // Clearing the text and setting NotAvailable puts the indicator in the same state the
            // statistic handler starts from before any data arrives.
            m_transportOpticalPerPortStatusView.PowerIndicatorText = string.Empty;
            m_transportOpticalPerPortStatusView.PowerIndicatorOperationalRange = Application.UI.PowerLevelOperationalRangeEnum.NotAvailable;
        }
        
        #endregion

        #region Model Received Handlers

        void OnOpticalConnectorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The as-cast yields null for any model that is not an injection object, and the check
            // below then leaves the icon unchanged.
            IDbOpConnInjection dbOpConnInjection = (dataModel as IDbOpConnInjection);
            
            if (dbOpConnInjection != null)
            {
                // Laser on shows the 16x16 laser icon, and laser off removes the icon by setting
                // it to null.
                if (dbOpConnInjection.LaserStatus.Value)
                {
                    m_transportOpticalPerPortStatusView.LaserIndicatorIcon = Resources.LaserIcon16_16;
                }
                else
                {
                    m_transportOpticalPerPortStatusView.LaserIndicatorIcon = null;
                }
            }
        }

        void OnOpticalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbOpConnStatisticRx dbOpConnStatisticRx = (dataModel as IDbOpConnStatisticRx);
            
            // These defaults are what the view shows if the base helper leaves the ref values
            // untouched.
            string text = string.Empty;
            PowerLevelOperationalRangeEnum operationalRange = PowerLevelOperationalRangeEnum.NotAvailable;

            // The base helper reads the live power state and value and the power status, and
            // writes the display text and range back through the ref parameters.
            SetOpticalConnectorStatistic(dbOpConnStatisticRx.LivePowerLevel.State, dbOpConnStatisticRx.LivePowerLevel.Value, dbOpConnStatisticRx.PowerStatus.Value, ref text, ref operationalRange, m_valueTranslatorDouble);

            m_transportOpticalPerPortStatusView.PowerIndicatorText = text;
            m_transportOpticalPerPortStatusView.PowerIndicatorOperationalRange = operationalRange;
        }

        #endregion

        protected override IModelID GetInterfaceModelID()
        {
            // Ties this presenter to the Rx interface setup model, even though the port label is
            // Tx.
            return m_modelProvider.InterfaceSetupRxID;
        }
    }
}
