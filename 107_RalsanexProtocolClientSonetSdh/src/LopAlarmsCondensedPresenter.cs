/*
 * Shows low-order path alarms by binding ten alarm view items to alarm data from a statistics
 * model. Registration creates one item presenter per view item. Connecting models subscribes only
 * to the setup model. Each setup update picks SONET, SDH or other mode and chooses which handler
 * receives LopStatisticRxID: a TU-3 low-order type routes it to the path-alarm handler, and any
 * other non-None type routes it to the low-path-alarm handler. Two flags keep at most one of those
 * subscriptions active, and disconnecting the view clears the item presenters.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class LopAlarmsCondensedPresenter : DbModelApplicationViewPresenter
	{
		#region Private fields
		
		/// <summary>
		/// These ten presenters are null until OnRegisterViewItemPresenter runs and again after
		/// OnApplicationDisconnectView. The statistics handlers call them without null checks.
		/// </summary>
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loAisAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loLopAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loRfiAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loTimAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loPlmAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loUneqAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loRdiAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loVsdAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loVcdAlarmPresenter = null;
		protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter	m_loVpdAlarmPresenter = null;	
		/// <summary>
		/// These flags record which handler currently receives LopStatisticRxID. Each setup branch
		/// clears the other flag before setting its own, so they are never both true.
		/// </summary>
		private bool m_lopModelsConnected;
		private bool m_lopTu3ModelsConnected;
		
		#endregion
		#region Protected properties ( services )
		
		protected ILopAlarmsView View
		{
			get;
			set;
		}
		
		protected ILopAlarmsModelProvider ModelProvider
		{
			get;
			set;
		}
		
		#endregion
		#region Construction/initialization
		
		public LopAlarmsCondensedPresenter (
			ILopAlarmsView										view,
			ILopAlarmsModelProvider								modelProvider,
			IModelDistributionManagerFactory					modelDistributionManager,
			IViewItemPresenterFactory							viewItemPresenterFactory
			)
			: base(
				view,
				modelDistributionManager,
				viewItemPresenterFactory
				)
		{
			// Only view and modelProvider are checked here; the two factories go to the base
			// constructor unchecked.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			
			View = view;
			ModelProvider = modelProvider;
		}
		
		#endregion
		#region ApplicationViewPresenter overrides
		
		protected sealed override void
		OnRegisterViewItemPresenter ()
		{
			// Each view item gets its own presenter. The field it is stored in decides which alarm
			// the statistics handlers write into that item.
			m_loAisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoAisAlarmViewItem);
			m_loLopAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoLopAlarmViewItem);
			m_loRfiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoRfiAlarmViewItem);
			m_loTimAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoTimAlarmViewItem);
			m_loPlmAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoPlmAlarmViewItem);
			m_loUneqAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoUneqAlarmViewItem);
			m_loRdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoRdiAlarmViewItem);
			m_loVsdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoVsdAlarmViewItem);
			m_loVcdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoVcdAlarmViewItem);
			m_loVpdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LoVpdAlarmViewItem);

			RegisterViewItemPresenter(m_loAisAlarmPresenter);
			RegisterViewItemPresenter(m_loLopAlarmPresenter);
			RegisterViewItemPresenter(m_loRfiAlarmPresenter);
			RegisterViewItemPresenter(m_loTimAlarmPresenter);
			RegisterViewItemPresenter(m_loPlmAlarmPresenter);
			RegisterViewItemPresenter(m_loUneqAlarmPresenter);
			RegisterViewItemPresenter(m_loRdiAlarmPresenter);
			RegisterViewItemPresenter(m_loVsdAlarmPresenter);
			RegisterViewItemPresenter(m_loVcdAlarmPresenter);
			RegisterViewItemPresenter(m_loVpdAlarmPresenter);			
		}

		protected sealed override void
		OnApplicationDisconnectView ()
		{
			// The presenters are re-created only when OnRegisterViewItemPresenter runs again.
			m_loAisAlarmPresenter = null;
			m_loLopAlarmPresenter = null;
			m_loRfiAlarmPresenter = null;
			m_loTimAlarmPresenter = null;
			m_loPlmAlarmPresenter = null;
			m_loUneqAlarmPresenter = null;
			m_loRdiAlarmPresenter = null;
			m_loVsdAlarmPresenter = null;
			m_loVcdAlarmPresenter = null;
			m_loVpdAlarmPresenter = null;
		} 

		protected sealed override void
		OnApplicationConnectModels ()
		{
			// Only the setup model is subscribed at connect time, at Instant rate. The statistics
			// subscription is added later by SonetSdhSetupRxReceivedHandler, once the low-order
			// type is known.
			ModelDistributionOrder.Add(
				Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant)
				);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if the model is not an IDbLpStatisticRx. The three
		/// ERDI alarms VSD, VCD and VPD go to the Vsd, Vcd and Vpd items.
		/// </summary>
		void LopStatisticRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbLpStatisticRx lopStatisticRx = (IDbLpStatisticRx) dataModel;
			m_loAisAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Ais]);
			m_loLopAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Lop]);
			m_loRfiAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Rfi]);
			m_loTimAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Tim]);
			m_loPlmAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Plm]);
			m_loUneqAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Uneq]);
			m_loRdiAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.Rdi]);
			m_loVsdAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.ErdiVsd]);
			m_loVcdAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.ErdiVcd]);
			m_loVpdAlarmPresenter.SetDbData(lopStatisticRx.Alarms[SdhLowPathAlarmType.ErdiVpd]);
		}

		/// <summary>
		/// TU-3 statistics are indexed by SdhPathAlarmType. No Rfi entry is read, so the Rfi item
		/// keeps whatever data it was last given. ERDI PSD, PCD and PPD fill the Vsd, Vcd and Vpd
		/// items.
		/// </summary>
		void OnLopTu3StatisticRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbBasePathStatisticRx lopTu3StatisticRx = (IDbBasePathStatisticRx) dataModel;
			m_loAisAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Ais]);
			m_loLopAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Lop]);
			m_loTimAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Tim]);
			m_loPlmAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Plm]);
			m_loUneqAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Uneq]);
			m_loRdiAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.Rdi]);
			m_loVsdAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.ErdiPsd]);
			m_loVcdAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.ErdiPcd]);
			m_loVpdAlarmPresenter.SetDbData(lopTu3StatisticRx.Alarms[SdhPathAlarmType.ErdiPpd]);
		}

		void SonetSdhSetupRxReceivedHandler( IModelID modelID, IDbObject dataModel )
		{
			IDbSonetSdhSetup setup = (IDbSonetSdhSetup) dataModel;
			RateType rate = setup.Rate.Value;
			// Mode stays Other when the rate is neither SONET nor SDH.
			SonetSdhMode mode = SonetSdhMode.Other;
			bool disableSpeFaults = false;
			bool disableModelsSwitched = false;
			
			if(SonetSdhUtil.IsSonet(rate))
			{
				mode = SonetSdhMode.Sonet;
			}
			else if(SonetSdhUtil.IsSdh(rate))
			{
				mode = SonetSdhMode.Sdh;
			}
			
			// When Lo is None, neither branch runs. Any existing statistics subscription stays as
			// it is, no order change is applied, and only the view mode is updated.
			if(setup.Lo.Value != LoType.None)
			{
				if(setup.Lo.Value == LoType.Tu3)
				{
					// SPE faults are disabled only for TU-3; the flag is passed to View.SetMode
					// below.
					disableSpeFaults = true;
					
					// Both handlers use the same model ID, so the old routing is removed before
					// the new one is added. For example, after a non-TU-3 update set
					// m_lopModelsConnected, a TU-3 update removes that entry, adds the TU-3
					// routing and marks the order as changed.
					if (m_lopModelsConnected)
					{
						ModelDistributionOrder.Remove(ModelProvider.LopStatisticRxID);
						m_lopModelsConnected = false;
						disableModelsSwitched = true;
					}
					
					if(!m_lopTu3ModelsConnected)
					{
						// Statistics are delivered OneTickDelayed, unlike the Instant setup model.
						ModelDistributionOrder.Add(
							Distribution.Of(ModelProvider.LopStatisticRxID).To(OnLopTu3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));

						m_lopTu3ModelsConnected = true;
						disableModelsSwitched = true;
					}
				}
				else
				{
					// This mirrors the TU-3 branch for any other low-order type: the TU-3 routing
					// is dropped first if present, then the low-path handler is added once.
					if(m_lopTu3ModelsConnected)
					{
						ModelDistributionOrder.Remove(ModelProvider.LopStatisticRxID);
						m_lopTu3ModelsConnected = false;
						disableModelsSwitched = true;
					}
					
					if(!m_lopModelsConnected)
					{
						ModelDistributionOrder.Add(
							Distribution.Of(ModelProvider.LopStatisticRxID).To(LopStatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
						
						m_lopModelsConnected = true;
						disableModelsSwitched = true;
					}
				}
			}

			// The view mode is set on every setup update, even when the routing did not change.
			View.SetMode(mode, disableSpeFaults);
			
			// The order is applied only after an Add or Remove. For example, on two consecutive
			// TU-3 updates, the first adds and applies. The second finds m_lopTu3ModelsConnected
			// already true, skips both blocks and does not apply.
			if(disableModelsSwitched)
			{
				ModelDistributionOrder.ApplyOrderModifications();
			}
		}
		#endregion
	}
}
