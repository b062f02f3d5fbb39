/*
 * Presents a layer selector for a global injection. When connected it subscribes to the global
 * injection model; each delivery rebuilds the list of selectable layers with their translated
 * names, shows the current layer and, when the layer differs from the last one seen, loads that
 * layer's view into the global injection popup workspace. A user's choice is written back through
 * the model provider's operation.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.Core
{
    public class GlobalInjectionLayerSelectionPresenter : DbModelApplicationViewPresenter
    {
        IGlobalInjectionLayerSelectionView View
        {
            get;
            set;
        }

        IGlobalInjectionLayerSelectionModelProvider ModelProvider
        {
            get;
            set;
        }

        IDbDataValidListViewItemPresenter<OrganizationID> m_layerViewItemPresenter = null;

        /// <summary>
        /// Layer ids with display strings; the same reference list is handed to the view item
        /// presenter and refilled in place on every delivery.
        /// </summary>
        DyanmicValidListReference <OrganizationID> m_validListLayers =
            new DyanmicValidListReference<OrganizationID>();

        IGlobalInjectionSubViewIdProviderLayoutParam m_globalInjectionSubViewIdProviderLayoutParam = null;
        IGlobalInjectionViewAccessor m_globalInjectionViewAccessor = null;
        /// <summary>
        /// Last layer whose view was loaded; reset on connect so the first delivery always loads a
        /// view.
        /// </summary>
        OrganizationID m_currentLayerId = null;

        public GlobalInjectionLayerSelectionPresenter(
            IGlobalInjectionLayerSelectionView view,
            IGlobalInjectionLayerSelectionModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam,
            IGlobalInjectionViewAccessor globalInjectionViewAccessor
        ) : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only the view and model provider are checked here; the other arguments are stored as
            // given.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            m_globalInjectionSubViewIdProviderLayoutParam = globalInjectionSubViewIdProviderLayoutParam;
            m_globalInjectionViewAccessor = globalInjectionViewAccessor;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_layerViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    View.LayerViewItem, m_validListLayers.ReferenceList,
                    OnLayerChanged);

            // The layer label follows the enabled and valid state of the layer item.
            m_layerViewItemPresenter.LinkStateDependantViewItem(View.LayerLabelViewItem);

            RegisterViewItemPresenter(m_layerViewItemPresenter);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Cleared on each connect so a reconnect reloads the layer view even when the layer is
            // unchanged.
            m_currentLayerId = null;
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.GlobalInjectionID).At(DeliveryRate.Instant).To(
                    OnGlobalInjectionReceivedHandler)
                );
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void OnGlobalInjectionReceivedHandler(IModelID id, IDbObject data)
        {
            IDbGlobalInjection dbGlobalInjection = data as IDbGlobalInjection;

            // Deliveries that are not a global injection are ignored.
            if (dbGlobalInjection != null)
            {
                // Cleared first so layers missing from this delivery drop out of the list.
                m_validListLayers.Clear();

                foreach (KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IDbData<string>> layer in dbGlobalInjection.LayerTranslatedStrings)
                {
                    m_validListLayers.Add(layer.Key, layer.Value.Value);
                }

                m_layerViewItemPresenter.SetDbData(dbGlobalInjection.Layer);

                // Example: a delivery on layer A loads A's view; a later delivery still on A only
                // refreshes the list and selection; one on B loads B's view.
                if (dbGlobalInjection.Layer.Value != m_currentLayerId)
                {
                    m_currentLayerId = dbGlobalInjection.Layer.Value;

                    // The current layer id is the key into the layout's layer-to-view map.
                    Ralsanex.Kernos.UI.Framework.ViewID layerView =
                        m_globalInjectionSubViewIdProviderLayoutParam.GetLayers()[m_currentLayerId];
                    m_globalInjectionViewAccessor
                        .GlobalInjectionPopupWorkspaceRoot
                        .ViewActivation
                        .LoadView(layerView);
                }
            }
        }

        private void OnLayerChanged(OrganizationID value)
        {
            // Only writes to the operation; the view is updated by the delivery handler, not here.
            ModelProvider.GlobalInjectionOperation.Layer = value;
        }
    }
}
