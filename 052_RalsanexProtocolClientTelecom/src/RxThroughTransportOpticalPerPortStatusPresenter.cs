/*
 * Extends the Rx optical port presenter with a laser indicator for an Rx-through port. The base
 * class already subscribes to the Rx power statistic, labels the port Rx and clears the power
 * fields. Its connect and disconnect steps then call the Rx hooks overridden here. This class uses
 * those hooks to add the injection model, delivered instantly, and to clear the laser icon when
 * the view disconnects.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class RxThroughTransportOpticalPerPortStatusPresenter : RxTransportOpticalPerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Kept under the optical view type so this class can set the laser icon.
        /// </summary>
        private readonly ITransportOpticalPerPortStatusView m_transportOpticalPerPortStatusView;
        /// <summary>
        /// Provides the injection model ID used by this subclass.
        /// </summary>
        private readonly IRxThroughOpticalTransportPerPortStatusModelProvider m_modelProvider;

        #endregion

        public RxThroughTransportOpticalPerPortStatusPresenter(ITransportOpticalPerPortStatusView view, IRxThroughOpticalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            m_transportOpticalPerPortStatusView = view;

            m_modelProvider = modelProvider;
        }

        #region RxTransportOpticalPerPortStatusPresenter Members

        protected sealed override void OnRxTransportPerPortStatusConnectModel()
        {
            // Runs after the base class has queued its Rx statistic distribution, so this one is
            // added second.
            ModelDistributionOrder.Add(
                 Distribution
                     .Of(m_modelProvider.OpticalConnectorInjectionID)
                     .To(OnOpticalConnectorInjectionReceivedHandler)
                     .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Nothing to undo, because the distribution was added through ModelDistributionOrder.
        /// </summary>
        protected sealed override void OnRxTransportPerPortStatusDisconnectModel()
        {
        }

        /// <summary>
        /// No extra view setup, because the base class has already set the Rx label.
        /// </summary>
        protected sealed override void OnRxTransportPerPortStatusConnectView()
        {
        }

        protected sealed override void OnRxTransportPerPortStatusDisconnectView()
        {
            // Runs after the base class has cleared the power text and range, so both indicators
            // end up empty.
            m_transportOpticalPerPortStatusView.LaserIndicatorIcon = null;
        }

        #endregion

        #region Model Received Handlers

        void OnOpticalConnectorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The handler only receives the injection model subscribed in
            // OnRxTransportPerPortStatusConnectModel.
            IDbOpConnInjection dbOpConnInjection = (dataModel as IDbOpConnInjection);

            // A true laser status shows the 16x16 laser icon, and false removes it.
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
    }
}
