/*
 * Shows the laser on/off state of each transmit optic lane, plus two controller-wide flags,
 * through boolean view item presenters. Registration creates one presenter per lane, keyed by that
 * lane's laser injection model ID, and one each for the view's All and AllLanes items. Connecting
 * subscribes handlers to those same IDs and tells the view how many lanes to show. Handlers find
 * presenters by the model ID they receive, so they rely on the presenters that registration
 * created. Disconnecting does nothing.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class MultiLaneLaserOnOffUpPresenter : DbModelApplicationViewPresenter
    {
        #region Private Properties

        private IMultiLaneLaserOnOffView View
        {
            get;
            set;
        }


        private IMultiLaneLaserOnOffModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        public MultiLaneLaserOnOffUpPresenter(
            IMultiLaneLaserOnOffView view,
            IMultiLaneLaserOnOffModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion



        #region Overrides


        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_lanes = new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            // The view's LaserLane items are indexed by the same i as OpticLanesTx, so the view
            // must expose at least as many lane items as the provider has lanes.
            for (int i = 0; i < ModelProvider.OpticLanesTx.Count; i++)
            {
                var vp = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LaserLane[i]);
                // If two lanes share a laser injection ID, Dictionary.Add throws
                // ArgumentException.
                m_lanes.Add(ModelProvider.OpticLanesTx[i].OpticLaneTxLaserInjectionID, vp);
            }

            m_laneAll = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.All);
            m_allLanes = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.AllLanes);
        }


        protected override sealed void OnApplicationConnectModels()
        {
            foreach (var item in ModelProvider.OpticLanesTx)
            {
                // The ID that LanesHandler receives is this lane ID, and it is the key under which
                // the lane's presenter was stored.
                ModelDistributionOrder.Add(Distribution.Of(item.OpticLaneTxLaserInjectionID).To(LanesHandler).At(DeliveryRate.Instant));
            }
            // Only one subscription covers the controller-wide record, and it feeds both the All
            // and AllLanes presenters.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TxOpticalAllLaneLaserInjectionID).To(AllLanesHandler).At(DeliveryRate.Instant));

            // With four transmit lanes, for example, the view is told to display four lane items.
            View.SetMultiLaneLaserLanesNumberToDisplay(ModelProvider.OpticLanesTx.Count);
        }

        #endregion

        /// <summary>
        /// Maps each lane's laser injection model ID to the presenter that displays that lane's
        /// laser status.
        /// </summary>
        Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter> m_lanes;
        IDbDataBoolBooleanViewItemPresenter m_laneAll;
        IDbDataBoolBooleanViewItemPresenter m_allLanes;


        protected override sealed void OnApplicationDisconnectModels()
        {
            //NOP
        }

        void LanesHandler(IModelID modelId, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // If the delivered object is not the lane injection type, the cast yields null and the
            // guard throws ApplicationException.
            IDbOpticLaneLaserInjectionTx data = dataModel as IDbOpticLaneLaserInjectionTx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbOpticLaneLaserConfigurationTx"));

            if (data != null)
            {
                // A model ID that was not registered in OnRegisterViewItemPresenter makes this
                // lookup throw KeyNotFoundException.
                m_lanes[modelId].SetDbData(data.LaserStatus);
            }
        }



        void AllLanesHandler(IModelID modelId, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            IDbOpticLaneControllerLaserInjectionTx data = dataModel as IDbOpticLaneControllerLaserInjectionTx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbOpticLaneControllerLaserConfigurationTx"));

            if (data != null)
            {
                // LaserStatus drives the All item, and ApplyLaserStatusToAllStatus drives the
                // AllLanes item.
                m_laneAll.SetDbData(data.LaserStatus);
                m_allLanes.SetDbData(data.ApplyLaserStatusToAllStatus);
            }

        }
    }
}
