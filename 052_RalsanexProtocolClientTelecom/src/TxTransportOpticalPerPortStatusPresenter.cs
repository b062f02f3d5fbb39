/*
 * Presents a Tx optical port by showing whether its laser is on. Connecting the models subscribes
 * to the laser injection model with instant delivery. Each update shows or removes the laser icon.
 * Connecting the view labels the port Tx, and disconnecting it clears the laser icon. No power
 * reading is shown, unlike the Rx and coupled optical presenters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxTransportOpticalPerPortStatusPresenter : PerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Kept under the optical view type so the laser icon can be set.
        /// </summary>
        private readonly ITransportOpticalPerPortStatusView m_transportOpticalPerPortStatusView;
        /// <summary>
        /// Provides the injection model ID and the Tx interface setup ID.
        /// </summary>
        private readonly ITxOpticalTransportPerPortStatusModelProvider m_modelProvider;
        
        #endregion

        public TxTransportOpticalPerPortStatusPresenter(ITransportOpticalPerPortStatusView view, ITxOpticalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            m_transportOpticalPerPortStatusView = view;

            m_modelProvider = modelProvider;
		}

        #region PerPortStatusPresenter.OnApplicationConnectModels(), OnApplicationDisconnectModels()

        protected sealed override void OnPerPortStatusConnectModel()
        {
            // Instant delivery means the icon changes as soon as the laser state changes.
            ModelDistributionOrder.Add(
                 Distribution
                     .Of(m_modelProvider.OpticalConnectorInjectionID)
                     .To(OnOpticalConnectorInjectionReceivedHandler)
                     .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Nothing to undo, because the distribution was added through ModelDistributionOrder.
        /// </summary>
        protected sealed override void OnPerPortStatusDisconnectModel()
        {
        }

        #endregion

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnPerPortStatusConnectView()
        {
            // Labels the port Tx with the fully qualified enum name.
            SetPortDirectionLabel(Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
        }

        protected sealed override void OnPerPortStatusDisconnectView()
        {
            // Removes the icon so a laser-on state is not left showing after the view is
            // disconnected.
            m_transportOpticalPerPortStatusView.LaserIndicatorIcon = null;
        }

        #endregion

        #region Model Received Handlers

        void OnOpticalConnectorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Reads the model as the injection object subscribed in OnPerPortStatusConnectModel.
            IDbOpConnInjection dbOpConnInjection = (dataModel as IDbOpConnInjection);

            // True shows the 16x16 laser icon, and false sets the icon to null.
            if (dbOpConnInjection.LaserStatus.Value)
            {
                m_transportOpticalPerPortStatusView.LaserIndicatorIcon = Resources.LaserIcon16_16;
            }
            else
            {
                m_transportOpticalPerPortStatusView.LaserIndicatorIcon = null;
            }
        }

        #endregion

        protected override IModelID GetInterfaceModelID()
        {
            // Ties this presenter to the Tx interface setup model, which matches its Tx label.
            return m_modelProvider.InterfaceSetupTxID;
        }
    }
}
