/*
 * Presents receive-side APS settings and status for SONET/SDH: one switching-mode list whose
 * choice is written back, and ten lists showing linear and ring APS fields.
 * OnRegisterViewItemPresenter builds a presenter for each view item and links each one to its
 * label item. OnApplicationConnectModels subscribes to two models for instant delivery and takes
 * the injection operation object. Injection updates feed the switching-mode list and may change
 * the view's mode. Statistic updates feed the ten other lists. A user's choice in the
 * switching-mode list is passed on through the operation object, which
 * OnApplicationDisconnectModels sets back to null.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class ApsViewRxPresenter : DbModelApplicationViewPresenter
	{
		private IApsViewRx View { get; set; }
		private IApsViewRxModelProvider ModelProvider { get; set; }
		private IApsViewRxLayoutParam LayoutParam { get; set; }
		/// <summary>
		/// Holds the operation object that the switching-mode callback writes to. It is set only
		/// while models are connected and is null before connect and after disconnect.
		/// </summary>
		private IDbMsOhInjectionRxCtrl MsOhInjectionRxOperation { get; set; }

		public ApsViewRxPresenter( IApsViewRx view,
								   IApsViewRxModelProvider modelProvider,
								   IApsViewRxLayoutParam layoutParam,
								   IModelDistributionManagerFactory modelDistributionManager,
								   IViewItemPresenterFactory viewItemPresenterFactory )
			: base( view, modelDistributionManager, viewItemPresenterFactory )
		{

			Guard.ThrowIfParamNull( view, "view" );
			Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
			Guard.ThrowIfParamNull( layoutParam, "layoutParam" );

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
		}

		protected override void OnRegisterViewItemPresenter()
		{
			// Only this presenter gets a callback. The selected ApsSwitchingMode is assigned
			// straight to the Rx injection operation, so selecting a value only reaches the
			// operation after OnApplicationConnectModels has assigned MsOhInjectionRxOperation.
			m_apsSwitchingModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter( View.SwitchingModeViewItem, ( new ValidListReferenceApsSwitchingMode( ).ReferenceList ), ( args ) =>
			{
				MsOhInjectionRxOperation.ApsSwitchingMode = args;
			} );
			// Each presenter is linked to its label view item before registration, and the same
			// link-then-register pattern repeats for every field below.
			m_apsSwitchingModeViewItemPresenter.LinkStateDependantViewItem( View.SwitchingModeLabelViewItem );
			RegisterViewItemPresenter( m_apsSwitchingModeViewItemPresenter );
			// The text presenters below are created without a callback, so this class never writes
			// their values back. They only receive values from MsOhStatisticRxHandler.
			m_apsLinearArchitectureViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.LinearArchitectureViewItem, ( new ValidListReferenceApsLinearArchitecture( ) ) );
			m_apsLinearArchitectureViewItemPresenter.LinkStateDependantViewItem( View.LinearArchitectureLabelViewItem );
			RegisterViewItemPresenter( m_apsLinearArchitectureViewItemPresenter );
			m_apsLinearChannelIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.LinearChannelViewItem, ( new ValidListReferenceApsLinearChannelId( ) ) );
			m_apsLinearChannelIdViewItemPresenter.LinkStateDependantViewItem( View.LinearChannelLabelViewItem );
			RegisterViewItemPresenter( m_apsLinearChannelIdViewItemPresenter );
			// Unlike the other lists, the operation-mode list is built from
			// LayoutParam.SonetSdhModeRx, so its reference values depend on the configured Rx
			// mode. The ring operation mode below does the same.
			m_apsLinearOperationModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.LinearOperationModeViewItem, ( new ValidListReferenceApsLinearOperationMode( LayoutParam.SonetSdhModeRx ) ) );
			m_apsLinearOperationModeViewItemPresenter.LinkStateDependantViewItem( View.LinearOperationModelLabelViewItem );
			RegisterViewItemPresenter( m_apsLinearOperationModeViewItemPresenter );
			m_apsLinearProtectedChannelIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.LinearProtectedChannelViewItem, ( new ValidListReferenceApsLinearProtectedChannelId( ) ) );
			m_apsLinearProtectedChannelIdViewItemPresenter.LinkStateDependantViewItem( View.LinearProtectedChannelLabelViewItem );
			RegisterViewItemPresenter( m_apsLinearProtectedChannelIdViewItemPresenter );
			m_apsLinearRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.LinearRequestViewItem, ( new ValidListReferenceApsLinearRequest( ) ) );
			m_apsLinearRequestViewItemPresenter.LinkStateDependantViewItem( View.LinearRequestLabelViewItem );
			RegisterViewItemPresenter( m_apsLinearRequestViewItemPresenter );
			m_apsRingBridgeRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.RingBridgeRequestViewItem, ( new ValidListReferenceApsRingBridgeRequest( ) ) );
			m_apsRingBridgeRequestViewItemPresenter.LinkStateDependantViewItem( View.RingBridgeRequestLabelViewItem );
			RegisterViewItemPresenter( m_apsRingBridgeRequestViewItemPresenter );
			m_apsRingDestinationNodeIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.RingDestinationNodeIdViewItem, ( new ValidListReferenceApsRingDestinationNodeId( ) ) );
			m_apsRingDestinationNodeIdViewItemPresenter.LinkStateDependantViewItem( View.RingDestinationNodeIdLabelViewItem );
			RegisterViewItemPresenter( m_apsRingDestinationNodeIdViewItemPresenter );
			m_apsRingOperationModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.RingOperationModeViewItem, ( new ValidListReferenceApsRingOperationMode( LayoutParam.SonetSdhModeRx ) ) );
			m_apsRingOperationModeViewItemPresenter.LinkStateDependantViewItem( View.RingOperationModelLabelViewItem );
			RegisterViewItemPresenter( m_apsRingOperationModeViewItemPresenter );
			m_apsRingRequestViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.RingRequestViewItem, ( new ValidListReferenceApsRingRequest( ) ) );
			m_apsRingRequestViewItemPresenter.LinkStateDependantViewItem( View.RingRequestLabelViewItem );
			RegisterViewItemPresenter( m_apsRingRequestViewItemPresenter );
			m_apsRingSourceNodeIdViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter( View.RingSourceNodeIdViewItem, ( new ValidListReferenceApsRingSourceNodeId( ) ) );
			m_apsRingSourceNodeIdViewItemPresenter.LinkStateDependantViewItem( View.RingSourceNodeIdLabelViewItem );
			RegisterViewItemPresenter( m_apsRingSourceNodeIdViewItemPresenter );
		}

		#region Model Handlers
		protected override void OnApplicationConnectModels()
		{
			// Both models are delivered at DeliveryRate.Instant to their handlers. The injection
			// model drives the switching mode and the statistic model drives the ten status
			// fields.
			ModelDistributionOrder.Add( Distribution.Of( ModelProvider.MsOhInjectionRxID ).To( MsOhInjectionRxHandler ).At( DeliveryRate.Instant ) );
			ModelDistributionOrder.Add( Distribution.Of( ModelProvider.MsOhStatisticRxID ).To( MsOhStatisticRxHandler ).At( DeliveryRate.Instant ) );
			// The operation object is captured here so that the switching-mode callback has
			// something to write to while connected.
			MsOhInjectionRxOperation = ModelProvider.MsOhInjectionRxOperation;
		}

		protected override void OnApplicationDisconnectModels()
		{
			// Clearing the reference pairs with the assignment in OnApplicationConnectModels.
			MsOhInjectionRxOperation = null;
		}
		
		/// <summary>
		/// Handles injection-model updates, whose ApsSwitchingMode both fills the list and can set
		/// the view's mode. Any object that is not an IDbMsOhInjectionRx raises an exception
		/// through Guard.Throw.
		/// </summary>
		private void MsOhInjectionRxHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbMsOhInjectionRx msOhInjectionRx = dataModel as IDbMsOhInjectionRx;
			if( msOhInjectionRx != null )
			{
				m_apsSwitchingModeViewItemPresenter.SetDbData( msOhInjectionRx.ApsSwitchingMode );
				// The value is always pushed into the list, but View.Mode changes only for the
				// Readonly or Editable states. In any other state, the view keeps its previous
				// mode.
				if( msOhInjectionRx.State == ObjectState.Readonly || msOhInjectionRx.State == ObjectState.Editable )
				{
					View.Mode = msOhInjectionRx.ApsSwitchingMode.Value;
				}
			}
			else
			{
				Guard.Throw( new Exception( "Unknown object type received.  The received object should be of type IDbMsOhInjectionRx." ) );
			}
		}

		/// <summary>
		/// Handles statistic-model updates by pushing each of the ten APS fields into its matching
		/// presenter. Any object of another type raises an exception through Guard.Throw.
		/// </summary>
		private void MsOhStatisticRxHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbMsOhStatisticRx msOhStatisticRx = dataModel as IDbMsOhStatisticRx;
			if( msOhStatisticRx != null )
			{
				m_apsLinearArchitectureViewItemPresenter.SetDbData( msOhStatisticRx.ApsLinearArchitecture );
				m_apsLinearChannelIdViewItemPresenter.SetDbData( msOhStatisticRx.ApsLinearChannelId );
				m_apsLinearOperationModeViewItemPresenter.SetDbData( msOhStatisticRx.ApsLinearOperationMode );
				m_apsLinearProtectedChannelIdViewItemPresenter.SetDbData( msOhStatisticRx.ApsLinearProtectedChannelId );
				m_apsLinearRequestViewItemPresenter.SetDbData( msOhStatisticRx.ApsLinearRequest );
				m_apsRingBridgeRequestViewItemPresenter.SetDbData( msOhStatisticRx.ApsRingBridgeRequest );
				m_apsRingDestinationNodeIdViewItemPresenter.SetDbData( msOhStatisticRx.ApsRingDestinationNodeId );
				m_apsRingOperationModeViewItemPresenter.SetDbData( msOhStatisticRx.ApsRingOperationMode );
				m_apsRingRequestViewItemPresenter.SetDbData( msOhStatisticRx.ApsRingRequest );
				m_apsRingSourceNodeIdViewItemPresenter.SetDbData( msOhStatisticRx.ApsRingSourceNodeId );
			}
			else
			{
				Guard.Throw( new Exception( "Unknown object type received.  The received object should be of type IDbMsOhStatisticRx." ) );
			}
		}
		#endregion

		#region Member Fields
		/// <summary>
		/// These fields start as null and are assigned in OnRegisterViewItemPresenter. Both
		/// handlers use them directly, so registration has to have run before any model is
		/// delivered.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ApsSwitchingMode> m_apsSwitchingModeViewItemPresenter = null;

		/// <summary>
		/// The text presenters match one-to-one with the IDbMsOhStatisticRx properties, and their
		/// generic type is the property's value type.
		/// </summary>
		private IDbDataValidListTextViewItemPresenter<ApsLinearArchitecture> m_apsLinearArchitectureViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsLinearChannelId> m_apsLinearChannelIdViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsLinearOperationMode> m_apsLinearOperationModeViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsLinearProtectedChannelId> m_apsLinearProtectedChannelIdViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsLinearRequest> m_apsLinearRequestViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsRingBridgeRequest> m_apsRingBridgeRequestViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsRingDestinationNodeId> m_apsRingDestinationNodeIdViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsRingOperationMode> m_apsRingOperationModeViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsRingRequest> m_apsRingRequestViewItemPresenter = null;
		private IDbDataValidListTextViewItemPresenter<ApsRingSourceNodeId> m_apsRingSourceNodeIdViewItemPresenter = null;
		#endregion
	}
}
