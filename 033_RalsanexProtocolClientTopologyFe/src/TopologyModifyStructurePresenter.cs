/*
 * Binds the topology list in the view to the topology model and turns user selections into a
 * topology change request on the model provider. Registration creates a list presenter over the
 * view's Topology item using the valid topology list. Model connection subscribes to the topology
 * ID with instant delivery, and each delivery stores the current configuration and pushes its
 * value to the list. A selection then sets TopologySelection on the provider's TopologyOperation.
 * When the current topology is Decouple, DirectionSelection is chosen first, possibly after asking
 * the user through the layout's confirmation form.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public class TopologyModifyStructurePresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly ITopologySelectionModifyStructureCandidateModelProvider m_modelProvider;
        private readonly ITopologyModifyStructureView m_view;
        private readonly ITopologyModifyStructureLayoutParam m_layoutParam;

        /// <summary>
        /// Created in OnRegisterViewItemPresenter and dropped when the view disconnects. Both the
        /// model handler and the cancel path write through it.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Topology> m_topologyListPresenter;

        /// <summary>
        /// The last configuration delivered by the model. The selection handler compares against
        /// it, and reverts the list to it on cancel.
        /// </summary>
        private IDbTopology m_currentTopologyCfg;
        /// <summary>
        /// Set while a cancelled change is being reverted, so that a selection callback raised
        /// during the revert does not show the dialog again.
        /// </summary>
        private bool m_topologyChangedCanceled = false;
        #endregion

        public TopologyModifyStructurePresenter(ITopologyModifyStructureView view, ITopologySelectionModifyStructureCandidateModelProvider modelProvider, ITopologyModifyStructureLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            :base(view, modelDistributionManager, viewItemPresenterFactory)
        {        
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }  

        #region DbModelApplicationViewPresenter overrides
        protected override void OnRegisterViewItemPresenter()
        {
            m_topologyListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Topology, new ValidListReferenceTopology().ReferenceList, OnTopologyListSelectionChanged);

            RegisterViewItemPresenter(m_topologyListPresenter);
        }

        protected override void OnApplicationDisconnectView()
        {
            m_topologyListPresenter = null;
        }

        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TopologyId).To(OnTopologyReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        private void OnTopologyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbTopology topologyCfg = dataModel as IDbTopology;
            m_currentTopologyCfg = topologyCfg;
            // the view is updated from the set
            m_topologyListPresenter.SetDbData(topologyCfg.Topology);
        }

        /// <summary>
        /// Selecting the current topology again does nothing. Only a move away from the decoupled topology needs a
        /// copy direction, and an entry that allows both directions (Both) shows the confirmation dialog first.
        /// </summary>
        private void OnTopologyListSelectionChanged(Topology destinationTopology)
        {
            if (m_currentTopologyCfg.Topology.Value != destinationTopology)
            {
                if (m_currentTopologyCfg.Topology.Value == Topology.Decouple)
                {
                    IDictionary<Topology, TransmissionDirection> allowedDirections = m_currentTopologyCfg.AllowedDirections;
                    TransmissionDirection direction;
                    // Each destination reachable from the decoupled topology must have an entry in
                    // AllowedDirections. Any other destination throws.
                    if (allowedDirections.TryGetValue(destinationTopology, out direction) == true)
                    {
                        if (direction == TransmissionDirection.Both)
                        {
                            // When the flag is set, this is a re-entrant call during a revert. The
                            // flag is reset and the selection is ignored without touching the
                            // operation.
                            if (m_topologyChangedCanceled == false)
                                m_layoutParam.TopologyChangeConfirmationForm.ShowDialog();
                            else
                            {
                                m_topologyChangedCanceled = false;
                                return;
                            }
                            // Cancel puts the list back to the current topology and returns before
                            // TopologySelection is written, so the model sees no change.
                            if (m_layoutParam.TopologyChangeConfirmationForm.Result == TopologyChangeConfirmationResult.Cancel)
                            {
                                m_topologyChangedCanceled = true;
                                m_topologyListPresenter.SetDbData(m_currentTopologyCfg.Topology);
                                m_topologyChangedCanceled = false;
                                return;
                            }
                            else if (m_layoutParam.TopologyChangeConfirmationForm.Result == TopologyChangeConfirmationResult.PreserveRx)
                            {
                                m_modelProvider.TopologyOperation.DirectionSelection = CopyDirection.CopyTxToRx;
                            }
                            else
                            {
                                m_modelProvider.TopologyOperation.DirectionSelection = CopyDirection.CopyRxToTx;
                            }
                        }
                        else if (direction == TransmissionDirection.Rx)
                        {
                            m_modelProvider.TopologyOperation.DirectionSelection = CopyDirection.CopyRxToTx;
                        }
                        else
                        {
                            m_modelProvider.TopologyOperation.DirectionSelection = CopyDirection.CopyTxToRx;
                        }
                    }
                    else
                    {
                        Guard.Throw(new ApplicationException(string.Format("{0} is not supported as a destination topology", destinationTopology)));
                    }
                }

                // Reached for every change away from a non-Decouple topology, with no direction
                // set. It is also reached for a change away from Decouple once a direction has
                // been chosen.
                m_modelProvider.TopologyOperation.TopologySelection = destinationTopology;
            }
        }
    }
}
