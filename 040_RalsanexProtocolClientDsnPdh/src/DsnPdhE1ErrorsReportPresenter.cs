/*
 * Feeds each received E1 statistic model into three error rows of a report view: FAS, CRC-4 and
 * E-Bit. The constructor stores the view and the model provider. OnRegisterViewItemPresenter
 * builds and registers one row presenter per error kind, and OnApplicationConnectView gives each
 * presenter its value translators. OnApplicationConnectModels routes the provider's model ID to
 * OnE1StatisticRxReceivedHandler. The three m_ presenter fields are the shared state: registration
 * sets them, view connection and the handler use them, and view disconnection clears them.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DsnPdhE1ErrorsReportPresenter : DbModelApplicationViewPresenter
	{

		#region Private Properties

		private IDsnPdhE1ErrorsReportView View { get; set; }
		private IDsnPdhE1ErrorsReportModelProvider ModelProvider { get; set; }

		#endregion

		#region Ctor
		/// <summary>
		/// The view reaches the base constructor before these null checks run, because a base call
		/// always runs before the constructor body.
		/// </summary>
		public DsnPdhE1ErrorsReportPresenter(IDsnPdhE1ErrorsReportView view
											, IDsnPdhE1ErrorsReportModelProvider modelProvider
											, IModelDistributionManagerFactory modelDistributionManagerFactory
											, IViewItemPresenterFactory viewItemPresenterFactory
											)
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;

		}
		#endregion

		#region IWindowPresenter Overrides
		protected sealed override void OnRegisterViewItemPresenter()
		{
			m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasError);
			m_crc4ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.Crc4Error);
			m_eBitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.EBitError);

			RegisterViewItemPresenter(m_fasErrorPresenter);
			RegisterViewItemPresenter(m_crc4ErrorPresenter);
			RegisterViewItemPresenter(m_eBitErrorPresenter);
		}

		protected sealed override void OnApplicationConnectView()
		{
			// One decimal translator serves the seconds and count columns of all three rows, while
			// every rate column uses the exponential translator.
			var decimalTranslator = new ValueTranslatorDecimal();
			var exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

			// This dereferences the presenter fields, so OnRegisterViewItemPresenter must have run
			// first.
			m_fasErrorPresenter.EnableSecondsManagement(decimalTranslator);
			m_fasErrorPresenter.EnableCountManagement(decimalTranslator);
			m_fasErrorPresenter.EnableRateManagement(exponentialTranslator);
			m_crc4ErrorPresenter.EnableSecondsManagement(decimalTranslator);
			m_crc4ErrorPresenter.EnableCountManagement(decimalTranslator);
			m_crc4ErrorPresenter.EnableRateManagement(exponentialTranslator);
			m_eBitErrorPresenter.EnableSecondsManagement(decimalTranslator);
			m_eBitErrorPresenter.EnableCountManagement(decimalTranslator);
			m_eBitErrorPresenter.EnableRateManagement(exponentialTranslator);
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			m_fasErrorPresenter = null;
			m_crc4ErrorPresenter = null;
			m_eBitErrorPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Subscribes the handler to E1StatisticRxID and passes the default DeliveryRate value.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID)
										.To(OnE1StatisticRxReceivedHandler)
										.At(default(DeliveryRate)));
		}

		/// <summary>
		/// Left empty, so this class undoes nothing for the entry added in
		/// OnApplicationConnectModels.
		/// </summary>
		protected sealed override void OnApplicationDisconnectModels()
		{
		}
		#endregion

		#region Model Callbacks

		private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// The cast throws InvalidCastException if the model is not an IDbE1StatisticRx.
			var e1StatisticRx = (IDbE1StatisticRx)dataModel;
			
			// Each error type's entry goes to its own row presenter. The fields must still be set
			// here, because OnApplicationDisconnectView nulls them.
			m_fasErrorPresenter.SetDbData(e1StatisticRx.Errors[E1ErrorType.Fas]);
			m_crc4ErrorPresenter.SetDbData(e1StatisticRx.Errors[E1ErrorType.Crc4]);
			m_eBitErrorPresenter.SetDbData(e1StatisticRx.Errors[E1ErrorType.EBit]);
		}
		#endregion

		private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;
		private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc4ErrorPresenter;
		private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_eBitErrorPresenter;
	}
}
