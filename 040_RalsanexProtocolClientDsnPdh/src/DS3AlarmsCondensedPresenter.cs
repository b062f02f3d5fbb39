/*
 * Feeds DS3 receive statistics into the four alarm rows of an IDS3AlarmsView. Once the view
 * exposes its wrapped view items, the presenter creates one alarm view-item presenter per item and
 * registers each with the base. It then subscribes to the statistic model whose ID the model
 * provider supplies, delivered one tick delayed. Each delivery is split by alarm type and pushed
 * to the matching presenter, and disconnecting the view drops the four presenter references.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DS3AlarmsCondensedPresenter : DbModelApplicationViewPresenter
	{
		#region Properties
		protected IDS3AlarmsView View { get; set; }

		protected IDS3AlarmsModelProvider ModelProvider { get; set; }
		#endregion

		public DS3AlarmsCondensedPresenter(IDS3AlarmsView view,
											IDS3AlarmsModelProvider modelProvider,
											IModelDistributionManagerFactory modelDistributionManager,
											IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			// Both arguments are required; the two factories are handed to the base constructor
			// and are not checked here.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");  
			
			View = view;
			ModelProvider = modelProvider;
		}

		#region View Item Presenters
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenter;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_idleAlarmPresenter;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_rdiAlarmPresenter;
		#endregion

		#region Presenter Implementation
		protected sealed override void OnRegisterViewItemPresenter()
		{
			// Pairs each view item with its own presenter, so each alarm entry in a statistic
			// updates exactly one row.
			m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
			m_rdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiAlarmViewItem);
			m_idleAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.IdleAlarmViewItem);
			m_oofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.OofAlarmViewItem);

			RegisterViewItemPresenter(m_aisAlarmPresenter);
			RegisterViewItemPresenter(m_rdiAlarmPresenter);
			RegisterViewItemPresenter(m_idleAlarmPresenter);
			RegisterViewItemPresenter(m_oofAlarmPresenter);
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			// Releases the presenters created at registration; the handler below dereferences
			// these fields, so it depends on registration having run.
			m_aisAlarmPresenter = null;
			m_rdiAlarmPresenter = null;
			m_idleAlarmPresenter = null;
			m_oofAlarmPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Subscribes to the DS3 receive statistic named by the provider; each update reaches
			// the handler one tick late rather than immediately.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRxID)
										.To(OnDs3StatisticRxReceivedHandler)
										.At(DeliveryRate.OneTickDelayed));
		}

		private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// The cast assumes this model ID only delivers IDbDs3StatisticRx objects; any other
			// type throws InvalidCastException.
			IDbDs3StatisticRx ds3StatisticRx = (IDbDs3StatisticRx)dataModel;
			// The alarm type selects the entry for each row, e.g. the Ds3AlarmType.Rdi entry goes
			// only to the RDI row's presenter.
			m_aisAlarmPresenter.SetDbData(ds3StatisticRx.Alarms[Ds3AlarmType.Ais]);
			m_rdiAlarmPresenter.SetDbData(ds3StatisticRx.Alarms[Ds3AlarmType.Rdi]);
			m_idleAlarmPresenter.SetDbData(ds3StatisticRx.Alarms[Ds3AlarmType.Idle]);
			m_oofAlarmPresenter.SetDbData(ds3StatisticRx.Alarms[Ds3AlarmType.Oof]);
		}
		#endregion
	} 
}
