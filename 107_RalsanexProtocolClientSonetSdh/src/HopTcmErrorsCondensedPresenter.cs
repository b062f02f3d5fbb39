/*
 * Binds the TCM errors view to two models: a TCM receive statistic and the SONET/SDH setup. When
 * item presenters are registered, it creates one appendage presenter for each of the view's four
 * wrapped rows. When models are connected, it subscribes a handler to each model. The statistic
 * handler passes each TcmErrorType entry to the matching row presenter. The setup handler switches
 * the view's label mode from the line rate. The row presenters exist only between registration and
 * disconnect, so the statistic handler relies on running inside that span.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class HopTcmErrorsCondensedPresenter : DbModelApplicationViewPresenter
	{
		/// <summary>
		/// One presenter per error row, created in OnRegisterViewItemPresenter and set back to null
		/// in OnApplicationDisconnectView.
		/// </summary>
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoTcmIecErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoTcmOeiErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoTcmViolErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoTcmReiErrorPresenter;

		protected IHopTcmErrorsView View									{	get; set;	}
		protected IHopTcmErrorsModelProvider ModelProvider					{	get; set;	}
				
		public HopTcmErrorsCondensedPresenter(  IHopTcmErrorsView												view
											,	IHopTcmErrorsModelProvider									modelProvider
											,	IModelDistributionManagerFactory							modelDistributionManager
											,	IViewItemPresenterFactory									viewItemPresenterFactory
												)
										:	base(	view
											,	modelDistributionManager
											,	viewItemPresenterFactory
												)
		{
			// Both arguments are checked with Guard before they are stored; the base constructor
			// also receives view.
			Guard.ThrowIfParamNull( view, "view" );
			Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
			
			View															=	view;
			ModelProvider													=	modelProvider;
		}

		protected sealed override void OnRegisterViewItemPresenter( )
		{
			// This reads the view's wrapped items, so the view must already have wrapped its
			// controls; otherwise these properties are null.
			m_hoTcmIecErrorPresenter	=	ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.HoTcmIecErrorViewItem  );
			m_hoTcmOeiErrorPresenter	=	ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.HoTcmOeiErrorViewItem  );
			m_hoTcmViolErrorPresenter	=	ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.HoTcmViolErrorViewItem  );
			m_hoTcmReiErrorPresenter	=	ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.HoTcmReiErrorViewItem  );
			
			RegisterViewItemPresenter( m_hoTcmIecErrorPresenter );
			RegisterViewItemPresenter( m_hoTcmOeiErrorPresenter );
			RegisterViewItemPresenter( m_hoTcmViolErrorPresenter );
			RegisterViewItemPresenter( m_hoTcmReiErrorPresenter );
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			// The statistic handler dereferences these fields, so it has to stop running before
			// this point.
			m_hoTcmIecErrorPresenter					=	null;
			m_hoTcmOeiErrorPresenter					=	null;
			m_hoTcmViolErrorPresenter					=	null;
			m_hoTcmReiErrorPresenter					=	null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Statistics are delivered at the OneTickDelayed rate and the setup at the Instant
			// rate, each to its own handler.
			ModelDistributionOrder.Add( Distribution.Of( ModelProvider.HopTcmStatisticRxID	) .To( HoTcmpStatisticRxReceivedHandler ).At( DeliveryRate.OneTickDelayed	)	);
			ModelDistributionOrder.Add( Distribution.Of( ModelProvider.SonetSdhSetupRxID	) .To( SonetSdhSetupRxReceivedHandler 	).At( DeliveryRate.Instant	)	);
		}

		private void HoTcmpStatisticRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			// The cast assumes this model ID always carries an IDbTcmStatisticRx; any other type
			// throws InvalidCastException.
			IDbTcmStatisticRx tcmStatisticRx					=	( IDbTcmStatisticRx ) dataModel;

			// Errors is indexed by TcmErrorType, and each entry goes to the presenter of the row
			// with the same type.
			m_hoTcmIecErrorPresenter.SetDbData( tcmStatisticRx.Errors[ TcmErrorType.Iec		] );
			m_hoTcmOeiErrorPresenter.SetDbData( tcmStatisticRx.Errors[ TcmErrorType.Oei		] );
			m_hoTcmViolErrorPresenter.SetDbData( tcmStatisticRx.Errors[ TcmErrorType.Viol	] );
			m_hoTcmReiErrorPresenter.SetDbData( tcmStatisticRx.Errors[ TcmErrorType.Rei		] );
		}

		private void SonetSdhSetupRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbSonetSdhSetup sonetSdhSetup																			= ( IDbSonetSdhSetup ) dataModel;

			RateType rate																							= sonetSdhSetup.Rate.Value;

			// A rate that is neither SONET nor SDH leaves the view's mode and labels as they were.
			if ( SonetSdhUtil.IsSonet( rate ) == true )	{	View.SonetSdhMode = SonetSdhMode.Sonet;	}
			else if ( SonetSdhUtil.IsSdh( rate ) == true )	{	View.SonetSdhMode = SonetSdhMode.Sdh;	}
		}
	}
}
