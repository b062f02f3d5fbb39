/*
 * Presenter for a Tx electrical port that derives directly from the per-port status presenter
 * rather than the transport variant. It subscribes to no models and clears nothing on disconnect.
 * Its only work is labelling the port Tx when the view connects and returning the Tx interface
 * setup model ID to the base class.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxTransportElectricalPerPortStatusPresenter : PerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Stored after the null check, although no view member is set directly in this class.
        /// </summary>
        private readonly ITransportElectricalPerPortStatusView m_transportElectricalPerPortStatusView;
        /// <summary>
        /// Only its Tx interface setup ID is read, in GetInterfaceModelID.
        /// </summary>
        private readonly ITxElectricalTransportPerPortStatusModelProvider m_modelProvider;
        
        #endregion

        public TxTransportElectricalPerPortStatusPresenter(ITransportElectricalPerPortStatusView view, ITxElectricalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            m_transportElectricalPerPortStatusView = view;

            m_modelProvider = modelProvider;
		}

        #region PerPortStatusPresenter.OnApplicationConnectModels(), OnApplicationDisconnectModels()

        /// <summary>
        /// No distributions are added, because this presenter shows no live readings.
        /// </summary>
        protected sealed override void OnPerPortStatusConnectModel()
        {
        }

        /// <summary>
        /// Nothing to undo, since no models were subscribed.
        /// </summary>
        protected sealed override void OnPerPortStatusDisconnectModel()
        {
        }

        #endregion

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnPerPortStatusConnectView()
        {
            // Uses the fully qualified enum name, where the transport presenters use the imported
            // short name.
            SetPortDirectionLabel(Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
        }

        /// <summary>
        /// Nothing to clear, because this class writes no indicator fields.
        /// </summary>
        protected sealed override void OnPerPortStatusDisconnectView()
        {
        }

        #endregion

        protected override IModelID GetInterfaceModelID()
        {
            // The base class uses the Tx setup model ID as the interface model.
            return m_modelProvider.InterfaceSetupTxID;
        }
    }
}
