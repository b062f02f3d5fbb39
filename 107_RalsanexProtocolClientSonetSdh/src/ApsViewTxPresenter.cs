/*
 * Presents the transmit APS settings of the injection model on screen: eleven list view items, one
 * for the switching mode and five each for the linear and ring fields, are bound to reference
 * lists and change callbacks. Each user change sends one complete set of five linear or five ring
 * values to the injection operation taken from the model provider. That set is the changed value
 * plus the other four held in fields. Model updates come back through MsOhInjectionHandler, which
 * refreshes both the view items and those fields. Registration must run before the first update
 * and connect before any change callback, because each path dereferences what the earlier step
 * sets.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using System;

    //--------------------------------------------------------------------------------
    // ApsViewTxPresenter
    //--------------------------------------------------------------------------------
    public class ApsViewTxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// One presenter per view item, all created in OnRegisterViewItemPresenter;
        /// MsOhInjectionHandler pushes the matching part of the model into each, so a null field
        /// here means an update arrived before registration.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ApsSwitchingMode> m_apsSwitchingModeViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsLinearArchitecture> m_apsLinearArchitectureViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsLinearChannelId> m_apsLinearChannelIdViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsLinearOperationMode> m_apsLinearOperationModeViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsLinearProtectedChannelId> m_apsLinearProtectedChannelIdViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsLinearRequest> m_apsLinearRequestViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsRingBridgeRequest> m_apsRingBridgeRequestViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsRingDestinationNodeId> m_apsRingDestinationNodeIdViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsRingOperationMode> m_apsRingOperationModeViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsRingRequest> m_apsRingRequestViewItemPresenter;
        private IDbDataValidListViewItemPresenter<ApsRingSourceNodeId> m_apsRingSourceNodeIdViewItemPresenter;

        /// <summary>
        /// Last values read from a settled model update; a change callback passes these for the
        /// four slots it does not change, and no callback writes to them.
        /// </summary>
        private ApsSwitchingMode m_currentSwitchingMode;
        private ApsLinearArchitecture m_apsLinearArchitecture;
        private ApsLinearChannelId m_apsLinearChannelId;
        private ApsLinearOperationMode m_apsLinearOperationMode;
        private ApsLinearProtectedChannelId m_apsLinearProtectedChannelId;
        private ApsLinearRequest m_apsLinearRequest;
        private ApsRingBridgeRequest m_apsRingBridgeRequest;
        private ApsRingDestinationNodeId m_apsRingDestinationId;
        private ApsRingOperationMode m_apsRingOperationMode;
        private ApsRingRequest m_apsRingRequest;
        private ApsRingSourceNodeId m_apsRingSourceNodeId;

        /// <summary>
        /// MsOhInjectionOperation is assigned in OnApplicationConnectModels and reset to null in
        /// OnApplicationDisconnectModels, so it is null before the first connect and after each
        /// disconnect; LayoutParam is read only while the item presenters are built.
        /// </summary>
        private IApsViewTx View { get; set; }
        private IApsViewTxModelProvider ModelProvider { get; set; }
        private IApsViewTxLayoutParam LayoutParam { get; set; }
        private IDbMsOhInjectionCtrl MsOhInjectionOperation { get; set; }

        //--------------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------------
        public ApsViewTxPresenter( IApsViewTx view, IApsViewTxModelProvider modelProvider, IApsViewTxLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory )
            : base( view, modelDistributionManager, viewItemPresenterFactory )
        {
            // Only these three parameters are checked here; the two factories go straight to the
            // base constructor.
            Guard.ThrowIfParamNull( view, "view" );
            Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
            Guard.ThrowIfParamNull( layoutParam, "layoutParam" );

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        //--------------------------------------------------------------------------------
        // Protected Methods
        //--------------------------------------------------------------------------------
        protected override void OnRegisterViewItemPresenter()
        {
            // Each of the eleven items below follows the same three steps: create a presenter from
            // the view item, a reference list and a change callback, link the item's label to it,
            // then register it with the base class.
            m_apsSwitchingModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsSwitchingMode>( View.SwitchingModeViewItem, new ValidListReferenceApsSwitchingMode().ReferenceList, OnApsSwitchingModeChanged );
            m_apsSwitchingModeViewItemPresenter.LinkStateDependantViewItem( View.SwitchingModeLabelViewItem );
            RegisterViewItemPresenter( m_apsSwitchingModeViewItemPresenter );

            m_apsLinearArchitectureViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsLinearArchitecture>( View.LinearArchitectureViewItem, new ValidListReferenceApsLinearArchitecture().ReferenceList, OnApsLinearArchitectureChanged );
            m_apsLinearArchitectureViewItemPresenter.LinkStateDependantViewItem( View.LinearArchitectureLabelViewItem );
            RegisterViewItemPresenter( m_apsLinearArchitectureViewItemPresenter );

            m_apsLinearChannelIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsLinearChannelId>( View.LinearChannelViewItem, new ValidListReferenceApsLinearChannelId().ReferenceList, OnApsLinearChannelIdChanged );
            m_apsLinearChannelIdViewItemPresenter.LinkStateDependantViewItem( View.LinearChannelLabelViewItem );
            RegisterViewItemPresenter( m_apsLinearChannelIdViewItemPresenter );

            // The linear and ring operation-mode lists are the only ones built with
            // LayoutParam.SonetSdhModeTx, read once at registration, so a later change to that
            // value does not rebuild these lists.
            m_apsLinearOperationModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsLinearOperationMode>( View.LinearOperationModeViewItem, new ValidListReferenceApsLinearOperationMode( LayoutParam.SonetSdhModeTx ).ReferenceList, OnApsLinearOperationModeChanged );
            m_apsLinearOperationModeViewItemPresenter.LinkStateDependantViewItem( View.LinearOperationModelLabelViewItem );
            RegisterViewItemPresenter( m_apsLinearOperationModeViewItemPresenter );

            m_apsLinearProtectedChannelIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsLinearProtectedChannelId>( View.LinearProtectedChannelViewItem, new ValidListReferenceApsLinearProtectedChannelId().ReferenceList, OnApsLinearProtectedChannelIdChanged );
            m_apsLinearProtectedChannelIdViewItemPresenter.LinkStateDependantViewItem( View.LinearProtectedChannelLabelViewItem );
            RegisterViewItemPresenter( m_apsLinearProtectedChannelIdViewItemPresenter );

            m_apsLinearRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsLinearRequest>( View.LinearRequestViewItem, new ValidListReferenceApsLinearRequest().ReferenceList, OnApsLinearRequestChanged );
            m_apsLinearRequestViewItemPresenter.LinkStateDependantViewItem( View.LinearRequestLabelViewItem );
            RegisterViewItemPresenter( m_apsLinearRequestViewItemPresenter );

            m_apsRingBridgeRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsRingBridgeRequest>( View.RingBridgeRequestViewItem, new ValidListReferenceApsRingBridgeRequest().ReferenceList, OnApsRingBridgeRequestChanged );
            m_apsRingBridgeRequestViewItemPresenter.LinkStateDependantViewItem( View.RingBridgeRequestLabelViewItem );
            RegisterViewItemPresenter( m_apsRingBridgeRequestViewItemPresenter );

            m_apsRingDestinationNodeIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsRingDestinationNodeId>( View.RingDestinationNodeIdViewItem, new ValidListReferenceApsRingDestinationNodeId().ReferenceList, OnApsRingDestinationNodeIdChanged );
            m_apsRingDestinationNodeIdViewItemPresenter.LinkStateDependantViewItem( View.RingDestinationNodeIdLabelViewItem );
            RegisterViewItemPresenter( m_apsRingDestinationNodeIdViewItemPresenter );

            // Same TX-mode dependent list as the linear operation mode, built for the ring fields.
            m_apsRingOperationModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsRingOperationMode>( View.RingOperationModeViewItem, new ValidListReferenceApsRingOperationMode( LayoutParam.SonetSdhModeTx ).ReferenceList, OnApsRingOperationModeChanged );
            m_apsRingOperationModeViewItemPresenter.LinkStateDependantViewItem( View.RingOperationModelLabelViewItem );
            RegisterViewItemPresenter( m_apsRingOperationModeViewItemPresenter );

            m_apsRingRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsRingRequest>( View.RingRequestViewItem, new ValidListReferenceApsRingRequest().ReferenceList, OnApsRingRequestChanged );
            m_apsRingRequestViewItemPresenter.LinkStateDependantViewItem( View.RingRequestLabelViewItem );
            RegisterViewItemPresenter( m_apsRingRequestViewItemPresenter );

            m_apsRingSourceNodeIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ApsRingSourceNodeId>( View.RingSourceNodeIdViewItem, new ValidListReferenceApsRingSourceNodeId().ReferenceList, OnApsRingSourceNodeIdChanged );
            m_apsRingSourceNodeIdViewItemPresenter.LinkStateDependantViewItem( View.RingSourceNodeIdLabelViewItem );
            RegisterViewItemPresenter( m_apsRingSourceNodeIdViewItemPresenter );
        }

        protected override void OnApplicationConnectModels()
        {
            // Updates for the model ID given by the provider are routed to MsOhInjectionHandler at
            // the OneTickDelayed rate, so the screen and fields follow the model one tick behind.
            ModelDistributionOrder.Add( Distribution.Of(ModelProvider.MsOhInjectionID).To(MsOhInjectionHandler).At(DeliveryRate.OneTickDelayed) );
            // From here on the change callbacks can send; each of them calls through this
            // reference without a null check.
            MsOhInjectionOperation = ModelProvider.MsOhInjectionOperation;
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Clearing the reference ends the window in which change callbacks can send, so no
            // callback may run between this and the next connect.
            MsOhInjectionOperation = null;
        }

        //--------------------------------------------------------------------------------
        // Event Handlers
        //--------------------------------------------------------------------------------
        private void OnApsSwitchingModeChanged( ApsSwitchingMode value )
        {
            // Only Ring selects the ring setter; any other switching mode, including values added
            // to the enum later, falls to the linear setter, each time with the stored values of
            // that group.
            switch ( value )
            {
                case ApsSwitchingMode.Ring:
                    MsOhInjectionOperation.SetRingAps( m_apsRingRequest, m_apsRingDestinationId, m_apsRingSourceNodeId, m_apsRingBridgeRequest, m_apsRingOperationMode );
                    break;

                default:
                    MsOhInjectionOperation.SetLinearAps( m_apsLinearRequest, m_apsLinearChannelId, m_apsLinearProtectedChannelId, m_apsLinearArchitecture, m_apsLinearOperationMode );
                    break;
            }
        }

        /// <summary>
        /// Each linear callback puts its new value in its own slot and fills the other four from
        /// fields; for example choosing OnetoN sends m_apsLinearRequest, m_apsLinearChannelId,
        /// m_apsLinearProtectedChannelId, OnetoN, m_apsLinearOperationMode, while
        /// m_apsLinearArchitecture keeps its old value until the model reports back.
        /// </summary>
        private void OnApsLinearArchitectureChanged( ApsLinearArchitecture value )
        {
            MsOhInjectionOperation.SetLinearAps( m_apsLinearRequest, m_apsLinearChannelId, m_apsLinearProtectedChannelId, value, m_apsLinearOperationMode );
        }

        /// <summary>
        /// Channel id is the second argument of SetLinearAps.
        /// </summary>
        private void OnApsLinearChannelIdChanged( ApsLinearChannelId value )
        {
            MsOhInjectionOperation.SetLinearAps( m_apsLinearRequest, value, m_apsLinearProtectedChannelId, m_apsLinearArchitecture, m_apsLinearOperationMode );
        }

        /// <summary>
        /// Operation mode is the fifth and last argument of SetLinearAps.
        /// </summary>
        private void OnApsLinearOperationModeChanged( ApsLinearOperationMode value )
        {
            MsOhInjectionOperation.SetLinearAps( m_apsLinearRequest, m_apsLinearChannelId, m_apsLinearProtectedChannelId, m_apsLinearArchitecture, value );
        }

        /// <summary>
        /// Protected channel id is the third argument of SetLinearAps.
        /// </summary>
        private void OnApsLinearProtectedChannelIdChanged( ApsLinearProtectedChannelId value )
        {
            MsOhInjectionOperation.SetLinearAps( m_apsLinearRequest, m_apsLinearChannelId, value, m_apsLinearArchitecture, m_apsLinearOperationMode );
        }

        /// <summary>
        /// Request is the first argument of SetLinearAps.
        /// </summary>
        private void OnApsLinearRequestChanged( ApsLinearRequest value )
        {
            MsOhInjectionOperation.SetLinearAps( value, m_apsLinearChannelId, m_apsLinearProtectedChannelId, m_apsLinearArchitecture, m_apsLinearOperationMode );
        }

        /// <summary>
        /// Ring arguments run request, destination, source, bridge request, operation mode, unlike
        /// the field order, so the bridge request goes in the fourth slot here.
        /// </summary>
        private void OnApsRingBridgeRequestChanged( ApsRingBridgeRequest value )
        {
            MsOhInjectionOperation.SetRingAps(m_apsRingRequest, m_apsRingDestinationId, m_apsRingSourceNodeId, value, m_apsRingOperationMode );
        }

        /// <summary>
        /// Destination node id is the second argument of SetRingAps.
        /// </summary>
        private void OnApsRingDestinationNodeIdChanged( ApsRingDestinationNodeId value )
        {
            MsOhInjectionOperation.SetRingAps(m_apsRingRequest, value, m_apsRingSourceNodeId, m_apsRingBridgeRequest, m_apsRingOperationMode );
        }

        /// <summary>
        /// Operation mode is the fifth argument of SetRingAps; the fields supply the other four.
        /// </summary>
        private void OnApsRingOperationModeChanged( ApsRingOperationMode value )
        {
            MsOhInjectionOperation.SetRingAps(m_apsRingRequest, m_apsRingDestinationId, m_apsRingSourceNodeId, m_apsRingBridgeRequest, value );
        }

        /// <summary>
        /// Request is the first argument of SetRingAps.
        /// </summary>
        private void OnApsRingRequestChanged( ApsRingRequest value )
        {
            MsOhInjectionOperation.SetRingAps( value, m_apsRingDestinationId, m_apsRingSourceNodeId, m_apsRingBridgeRequest, m_apsRingOperationMode );
        }

        /// <summary>
        /// Source node id is the third argument of SetRingAps.
        /// </summary>
        private void OnApsRingSourceNodeIdChanged( ApsRingSourceNodeId value )
        {
            MsOhInjectionOperation.SetRingAps(m_apsRingRequest, m_apsRingDestinationId, value, m_apsRingBridgeRequest, m_apsRingOperationMode );
        }

        /// <summary>
        /// Refreshes the screen and the stored values from the injection model. Updates from any
        /// other state are ignored, so the screen keeps its previous values until the model is back
        /// in a settled state (Readonly or Editable).
        /// </summary>
        private void MsOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            // The as cast gives null both for a null dataModel and for an object of another type,
            // and both cases reach the throw below.
            IDbMsOhInjection msOhInjection = dataModel as IDbMsOhInjection;

            if ( msOhInjection != null )
            {
                if ( msOhInjection.State == ObjectState.Readonly || msOhInjection.State == ObjectState.Editable )
                {
                    // The view mode is switched before the items are filled, so the linear or ring
                    // group is chosen before its values arrive.
                    m_currentSwitchingMode = msOhInjection.ApsSwitchingMode.Value;
                    View.Mode = m_currentSwitchingMode;

                    // Each item presenter gets the whole database field, not only its Value, so
                    // its list and state come from the model as well.
                    m_apsSwitchingModeViewItemPresenter.SetDbData( msOhInjection.ApsSwitchingMode );
                    m_apsLinearArchitectureViewItemPresenter.SetDbData( msOhInjection.ApsLinearArchitecture );
                    m_apsLinearChannelIdViewItemPresenter.SetDbData( msOhInjection.ApsLinearChannelId );
                    m_apsLinearOperationModeViewItemPresenter.SetDbData( msOhInjection.ApsLinearOperationMode );
                    m_apsLinearProtectedChannelIdViewItemPresenter.SetDbData( msOhInjection.ApsLinearProtectedChannelId );
                    m_apsLinearRequestViewItemPresenter.SetDbData( msOhInjection.ApsLinearRequest );
                    m_apsRingBridgeRequestViewItemPresenter.SetDbData( msOhInjection.ApsRingBridgeRequest );
                    m_apsRingDestinationNodeIdViewItemPresenter.SetDbData( msOhInjection.ApsRingDestinationNodeId );
                    m_apsRingOperationModeViewItemPresenter.SetDbData( msOhInjection.ApsRingOperationMode );
                    m_apsRingRequestViewItemPresenter.SetDbData( msOhInjection.ApsRingRequest );
                    m_apsRingSourceNodeIdViewItemPresenter.SetDbData( msOhInjection.ApsRingSourceNodeId );

                    // Stored values are refreshed only here, so a send made before the first settled
                    // (Readonly or Editable) update uses the enum defaults.
                    m_apsLinearArchitecture = msOhInjection.ApsLinearArchitecture.Value;
                    m_apsLinearChannelId = msOhInjection.ApsLinearChannelId.Value;
                    m_apsLinearOperationMode = msOhInjection.ApsLinearOperationMode.Value;
                    m_apsLinearProtectedChannelId = msOhInjection.ApsLinearProtectedChannelId.Value;
                    m_apsLinearRequest = msOhInjection.ApsLinearRequest.Value;
                    m_apsRingBridgeRequest = msOhInjection.ApsRingBridgeRequest.Value;
                    m_apsRingDestinationId = msOhInjection.ApsRingDestinationNodeId.Value;
                    m_apsRingOperationMode = msOhInjection.ApsRingOperationMode.Value;
                    m_apsRingRequest = msOhInjection.ApsRingRequest.Value;
                    m_apsRingSourceNodeId = msOhInjection.ApsRingSourceNodeId.Value;
                }
            }
            else
            {
                // Guard.Throw is the only path taken for an update that is not an
                // IDbMsOhInjection; no view item or field is changed in that case.
                Guard.Throw( new Exception( "Unknown object type received.  The received object should be of type IDbMsOhInjectionRx." ) );
            }
        }
    }
}
