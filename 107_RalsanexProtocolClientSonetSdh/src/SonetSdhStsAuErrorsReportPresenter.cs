/*
 * Builds the STS/AU errors report by attaching six error-row presenters to the view and feeding
 * them instrument statistics. It registers one row presenter each for high-order path B3 and REI
 * and for the four tandem connection (TCM) errors: IEC, OEI, VIOL and REI. When the view connects,
 * every row gets decimal formatting for seconds and counts and exponential formatting for rates.
 * When models connect, three subscriptions at instant delivery route path statistics, TCM
 * configuration and TCM statistics to private handlers. The view's HoTcmEnabled flag is the state
 * shared between the TCM configuration handler, which writes it, and the TCM statistics handler,
 * which reads it.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{

	public class SonetSdhStsAuErrorsReportPresenter : DbModelApplicationViewPresenter 
	{

		#region Construction

		public SonetSdhStsAuErrorsReportPresenter(
			ISonetSdhStsAuErrorsReportView view,
			ISonetSdhStsAuErrorsReportModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManagerFactory, 
            IViewItemPresenterFactory viewItemPresenterFactory,
			ISonetSdhFeatureReportLayoutParam layoutParam):
			base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{

			// Only these three are checked here; the two factories go straight to the base
			// constructor.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
		}

		#endregion

		#region Presenter Overrides

		/// <summary>
		/// Each presenter is built from its matching view element and then registered; the connect
		/// and model handlers below call these fields directly, so they must be assigned before
		/// those run.
		/// </summary>
		protected sealed override void OnRegisterViewItemPresenter()
		{
			//HOPATH
			
			m_hoB3ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.B3Error);
			m_hoReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.REIError);

			//TC

			m_tcmIecErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcIecError);
			m_tcmOeiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcOeiError);
			m_tcmViolErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcViolError);
			m_tcmReiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.TcReiError);

			//RegisterViewItemPresenters

			RegisterViewItemPresenter(m_hoB3ErrorPresenter);
			RegisterViewItemPresenter(m_hoReiErrorPresenter);
			RegisterViewItemPresenter(m_tcmIecErrorPresenter);
			RegisterViewItemPresenter(m_tcmOeiErrorPresenter);
			RegisterViewItemPresenter(m_tcmViolErrorPresenter);
			RegisterViewItemPresenter(m_tcmReiErrorPresenter);

		}

		protected sealed override void OnApplicationConnectView()
		{
            // One decimal translator instance serves both seconds and count on all six rows, while
            // rates use the exponential format mask.
            var decimalTranslator = new ValueTranslatorDecimal();
		    var exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            //HO PATH
			m_hoB3ErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_hoB3ErrorPresenter.EnableCountManagement(decimalTranslator);
			m_hoB3ErrorPresenter.EnableRateManagement(exponentialTranslator);

			m_hoReiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_hoReiErrorPresenter.EnableCountManagement(decimalTranslator);
			m_hoReiErrorPresenter.EnableRateManagement(exponentialTranslator);		

			//TC

			m_tcmIecErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_tcmIecErrorPresenter.EnableCountManagement(decimalTranslator);
            m_tcmIecErrorPresenter.EnableRateManagement(exponentialTranslator);

			m_tcmOeiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_tcmOeiErrorPresenter.EnableCountManagement(decimalTranslator);
            m_tcmOeiErrorPresenter.EnableRateManagement(exponentialTranslator);	

			m_tcmViolErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_tcmViolErrorPresenter.EnableCountManagement(decimalTranslator);
            m_tcmViolErrorPresenter.EnableRateManagement(exponentialTranslator);		


			m_tcmReiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_tcmReiErrorPresenter.EnableCountManagement(decimalTranslator);
            m_tcmReiErrorPresenter.EnableRateManagement(exponentialTranslator);	




		}

		/// <summary>
		/// Drops the six row presenters; the model handlers below dereference these fields without
		/// null checks.
		/// </summary>
		protected sealed override void OnApplicationDisconnectView()
		{
			m_hoB3ErrorPresenter = null;
			m_hoReiErrorPresenter = null;
			m_tcmIecErrorPresenter = null;
			m_tcmOeiErrorPresenter = null;
			m_tcmViolErrorPresenter = null;
			m_tcmReiErrorPresenter = null;

			return;
            
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// The layout's SONET/SDH mode is pushed to the view before any model subscription is
			// added.
			View.SonetSdhMode = LayoutParam.SonetSdhMode;

			// Presenter specific Models
			ModelDistributionOrder.Add
				(
				Distribution.Of(ModelProvider.HopStatisticRxID).To(HopStatisticRxReceivedHandler).At(DeliveryRate.Instant)
				);

			////hop tc configuration
			ModelDistributionOrder.Add
				(
				Distribution.Of(ModelProvider.HopTcmConfigurationRxID).To(OnHopTcmConfigChanged).At(DeliveryRate.Instant)
				);
			////hop tc statistic
			ModelDistributionOrder.Add
				(

				Distribution.Of(ModelProvider.HopTcmStatisticRxID).To(HoTcmpStatisticRxReceivedHandler).At(DeliveryRate.Instant)
				);

		}

		/// <summary>
		/// Nothing is undone here; the subscriptions are added to ModelDistributionOrder, not
		/// tracked by this class.
		/// </summary>
		protected sealed override void OnApplicationDisconnectModels()
		{

		}

		#endregion
    
		#region Private Methods

		private void OnHopTcmConfigChanged(IModelID modelID, IDbObject dataModel)
		{               
            // The cast throws InvalidCastException if a model of another type is delivered on this
            // subscription.
            var dbTcmConfiguration = (IDbTcmConfigurationRx)dataModel;
		    // The view flag doubles as the switch that the TCM statistics handler checks.
		    View.HoTcmEnabled = dbTcmConfiguration.TcmEnable.Value;            
		}

		private void HoTcmpStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
            var dbData = (IDbTcmStatisticRx)dataModel;
		    // While TCM is disabled, incoming statistics are dropped and the four TCM rows keep
		    // whatever they last showed; for example, after a configuration with TcmEnable false,
		    // no TCM update reaches the rows until a configuration with true arrives.
		    if(!View.HoTcmEnabled)
                return;

			// Each TCM row is fed the entry of the statistic's Errors table keyed by its own error
			// type.
			m_tcmIecErrorPresenter.SetDbData(dbData.Errors[TcmErrorType.Iec]);
            m_tcmOeiErrorPresenter.SetDbData(dbData.Errors[TcmErrorType.Oei]);
            m_tcmViolErrorPresenter.SetDbData(dbData.Errors[TcmErrorType.Viol]);
            m_tcmReiErrorPresenter.SetDbData(dbData.Errors[TcmErrorType.Rei]);
		}

		private void HopStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
            var dbData = (IDbBasePathStatisticRx)dataModel;
            // Of the path error table only the B3 and REI entries are shown; other entries are
            // ignored.
            m_hoB3ErrorPresenter.SetDbData(dbData.Errors[SdhPathErrorType.B3]);
            m_hoReiErrorPresenter.SetDbData(dbData.Errors[SdhPathErrorType.Rei]);
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Set once in the constructor and only read afterwards.
		/// </summary>
		private ISonetSdhFeatureReportLayoutParam LayoutParam { get; set; }
		private ISonetSdhStsAuErrorsReportView View { get; set; }
    	private ISonetSdhStsAuErrorsReportModelProvider ModelProvider { get; set; }

		#endregion

	   #region Presenters
		
		/// <summary>
		/// Assigned in OnRegisterViewItemPresenter and cleared in OnApplicationDisconnectView;
		/// protected, so derived classes can reach them.
		/// </summary>
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoB3ErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_hoReiErrorPresenter;

		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmIecErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmOeiErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmViolErrorPresenter;
		protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_tcmReiErrorPresenter;
        
		#endregion

	}

	
}
