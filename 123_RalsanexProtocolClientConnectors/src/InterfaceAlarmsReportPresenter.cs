/*
 * Feeds three alarm view items of an interface alarms report (LOS, frequency and LOC) from
 * database statistics. OnRegisterViewItemPresenter creates and registers a presenter per view
 * item. OnApplicationConnectView then turns on seconds management for all three.
 * OnApplicationConnectModels subscribes to one receive-side connector statistic plus the global
 * alarm/error statistic, each delivered one tick delayed. Each handler casts the incoming model
 * and pushes the matching alarm objects into the presenters. The presenter fields are shared by
 * all of these steps: they hold null before registration and after OnApplicationDisconnectView,
 * and every handler dereferences them.
 */
using System;
using System.Linq.Expressions;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class InterfaceAlarmsReportPresenter : DbModelApplicationViewPresenter
	{
		private IInterfaceAlarmsReportView View
		{
			get;
			set;
		}
		
		private IInterfaceAlarmsReportModelProvider ModelProvider
		{
			get;
			set;
		}
		
		public InterfaceAlarmsReportPresenter(
		    IInterfaceAlarmsReportView view,
		    IInterfaceAlarmsReportModelProvider modelProvider,
		    IModelDistributionManagerFactory modelDistributionManagerFactory,
		    IViewItemPresenterFactory viewItemPresenterFactory
		)
		    :
		    base((IApplicationViewContent)view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			View = view;
			ModelProvider = modelProvider;
		}				
		
		/// <summary>
		/// Set in OnRegisterViewItemPresenter and cleared in OnApplicationDisconnectView.
		/// OnApplicationConnectView and the model handlers call into them without null checks.
		/// </summary>
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_losAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_frequencyAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_locAlarmPresenter;
		
		protected sealed override void OnRegisterViewItemPresenter()
		{			
			m_losAlarmPresenter       = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LosAlarm);
			m_frequencyAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.FrequencyAlarm);
			m_locAlarmPresenter       = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LocAlarm);
			RegisterViewItemPresenter(m_losAlarmPresenter);
			RegisterViewItemPresenter(m_frequencyAlarmPresenter);
			RegisterViewItemPresenter(m_locAlarmPresenter);
		}
		
		protected override void OnApplicationConnectView()
		{
			// All three presenters receive the same translator instance.
			ValueTranslatorDecimal translator = new ValueTranslatorDecimal();	    	
	    	m_losAlarmPresenter.             EnableSecondsManagement(translator);			
	    	m_frequencyAlarmPresenter.       EnableSecondsManagement(translator);			
	    	m_locAlarmPresenter.             EnableSecondsManagement(translator);
		}
		
		protected sealed override void OnApplicationDisconnectView()
		{
			m_losAlarmPresenter = null;
			m_frequencyAlarmPresenter = null;
			m_locAlarmPresenter = null;
		}
		
		protected sealed override void OnApplicationConnectModels()
		{
			// The electrical statistic takes precedence: when both IDs are set, the optical one is
			// ignored. When neither is set, no receive-side subscription is made, and the LOS and
			// frequency presenters receive no data from this class.
			if (ModelProvider.ElectricalConnectorStatisticRxID != null)
			{
				ModelDistributionOrder.Add(			
	                    Distribution.Of(
	                     ModelProvider.ElectricalConnectorStatisticRxID)
	                     .To(OnInterfaceElectRxAlarmErrorChanged)
	                     .At(DeliveryRate.OneTickDelayed)
				);				
			}
			else if (ModelProvider.OpticalConnectorStatisticRxID != null)
			{
				ModelDistributionOrder.Add(			
	                    Distribution.Of(
	                     ModelProvider.OpticalConnectorStatisticRxID)
	                     .To(OnInterfaceOptRxAlarmErrorChanged)
	                     .At(DeliveryRate.OneTickDelayed)
				);			
			}
			// Added in every case, because the LOC alarm comes only from the global statistic,
			// never from the connector statistics.
			ModelDistributionOrder.Add(			
                    Distribution.Of(
                     ModelProvider.GlobalAlarmErrorStatisticID)
                     .To(OnGlobalAlarmErrorStatisticChanged)
                     .At(DeliveryRate.OneTickDelayed)
			);		
		}
		
		protected sealed override void OnApplicationDisconnectModels()
		{
		}
		
		private void OnInterfaceOptRxAlarmErrorChanged(IModelID modelID, IDbObject dataModel)
		{
			IDbOpConnStatisticRx opticalStatisticRx = dataModel as IDbOpConnStatisticRx;
			// Throws ApplicationException when the delivered model is not an optical receive
			// statistic, so a wrong model type fails immediately instead of showing empty alarms.
			Guard.ThrowIfTrue(opticalStatisticRx == null, new ApplicationException("dataModel must be of type IDbOpConnStatisticRx"));
	        // Alarms is indexed by the optical receive alarm enum; only the Los and Frequency
	        // entries are forwarded here.
	        m_losAlarmPresenter.      SetDbData(opticalStatisticRx.Alarms[OpticalAlarmTypeRx.Los]);
	        m_frequencyAlarmPresenter.SetDbData(opticalStatisticRx.Alarms[OpticalAlarmTypeRx.Frequency]);
		}
		
		private void OnInterfaceElectRxAlarmErrorChanged(IModelID modelID, IDbObject dataModel)
		{
			IDbElecConnStatisticRx opticalStatisticRx = dataModel as IDbElecConnStatisticRx;
			Guard.ThrowIfTrue(opticalStatisticRx == null, new ApplicationException("dataModel must be of type IDbElecConnStatisticRx"));
	        // Same mapping as the optical handler, but indexed with the electrical alarm enum.
	        m_losAlarmPresenter.      SetDbData(opticalStatisticRx.Alarms[ElectricalAlarmTypeRx.Los]);
	        m_frequencyAlarmPresenter.SetDbData(opticalStatisticRx.Alarms[ElectricalAlarmTypeRx.Frequency]);
		}
		
		private void OnGlobalAlarmErrorStatisticChanged(IModelID modelID, IDbObject dataModel)
		{
			IGlobalAlarmErrorStatistic opticalStatisticRx = dataModel as IGlobalAlarmErrorStatistic;
			Guard.ThrowIfTrue(opticalStatisticRx == null, new ApplicationException("dataModel must be of type GlobalAlarmErrorStatistic"));
	        // Only the LossOfClock entry of the global statistic is used, feeding the LOC alarm
	        // view item.
	        m_locAlarmPresenter.SetDbData(opticalStatisticRx.LossOfClock);
		}
	}
}
