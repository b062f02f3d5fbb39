/*
 * Feeds the error entries of one received E1 statistic model into three row presenters: FAS, CRC-4
 * and E-Bit. The constructor stores the view and model provider. OnRegisterViewItemPresenter
 * builds and registers one presenter per view row. OnApplicationConnectModels subscribes the
 * handler to the provider's statistic ID. Each delivery then pushes that model's three error
 * entries into the matching rows, so the handler needs the rows registered and not yet cleared.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class E1ErrorsCondensedPresenter : DbModelApplicationViewPresenter
	{
		protected IE1ErrorsView View { get; set; }
		protected IE1ErrorsModelProvider ModelProvider { get; set; }
		
		/// <summary>
		/// Protected so the detailed subclass can configure the same rows; these fields are set in
		/// OnRegisterViewItemPresenter and reset to null in OnApplicationDisconnectView.
		/// </summary>
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc4ErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_eBitErrorPresenter;
		
		public E1ErrorsCondensedPresenter( IE1ErrorsView view, IE1ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory )
			: base( view, modelDistributionManager, viewItemPresenterFactory )
		{
			// The base constructor has already received the view by the time these checks run.
			Guard.ThrowIfParamNull( view, "view" );
			Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
			
			View = view;
			ModelProvider = modelProvider;
		}
		
		#region ApplicationViewContentPresenter
		
		protected sealed override void OnRegisterViewItemPresenter()
		{
			// The view must already expose its three row items here; a row item still null at this
			// point gives its presenter no row to drive.
			m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.FasErrorViewItem );
			m_crc4ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.Crc4ErrorViewItem );
			m_eBitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter( View.EBitErrorViewItem );
			
			RegisterViewItemPresenter( m_fasErrorPresenter );
			RegisterViewItemPresenter( m_crc4ErrorPresenter );
			RegisterViewItemPresenter( m_eBitErrorPresenter );
		}
		
		protected sealed override void OnApplicationDisconnectView()
		{
			// After this the handler would dereference null, so model deliveries must have stopped
			// before the view is disconnected.
			m_fasErrorPresenter = null;
			m_crc4ErrorPresenter = null;
			m_eBitErrorPresenter = null;
		}
		
		protected sealed override void OnApplicationConnectModels()
		{
			ModelDistributionOrder.Add( Distribution.Of( ModelProvider.E1StatisticRxID ).To( OnE1StatisticRxReceivedHandler ).At( DeliveryRate.OneTickDelayed ) );
		}
		
		private void OnE1StatisticRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			// A direct cast: a model of any other type throws InvalidCastException instead of
			// being skipped.
			IDbE1StatisticRx e1Statistic = (IDbE1StatisticRx)dataModel;
			
			m_fasErrorPresenter.SetDbData( e1Statistic.Errors[ E1ErrorType.Fas ] );
			m_crc4ErrorPresenter.SetDbData( e1Statistic.Errors[ E1ErrorType.Crc4 ] );
			m_eBitErrorPresenter.SetDbData( e1Statistic.Errors[ E1ErrorType.EBit ] );
		}
		
		#endregion
	}
}
