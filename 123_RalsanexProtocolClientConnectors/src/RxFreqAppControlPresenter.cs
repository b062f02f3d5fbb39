namespace Ralsanex.Protocol.Client.Connectors
{
	#region #using directives

	using System;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.UI;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.TFConnectorTypes;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework.TextInput;

	#endregion

	/// <summary>
	/// This class defines the Rx Frequency Application user control presenter
	/// </summary>
	public class RxFreqAppControlPresenter : DbModelApplicationViewPresenter
	{
		#region private class data

		private readonly IRxFrequencyView m_view;
		private readonly IFrequencyRxModelProvider m_modelProvider;

		private IDbDataValueTextViewItemPresenter m_frequencyRxPresenter;
		private IDbDataFrequencyOffsetViewItemPresenter m_frequencyOffsetRxPresenter;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="RxFreqAppControlPresenter"/> class.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="modelProvider">The model provider.</param>
		/// <param name="modelDistributionManager">The model distribution manager.</param>
		/// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
		public RxFreqAppControlPresenter(
			IRxFrequencyView view,
			IFrequencyRxModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_view = view;
			m_modelProvider = modelProvider;
		}

        #region DbModelApplicationViewPresenter override

		/// <summary>
		/// Provides control implementers an override method to register the view item presenters when the Page object is set.
		/// </summary>
		protected override void OnRegisterViewItemPresenter()
		{
			// A scale of 1e-6 goes with the MHz unit used for the frequency field, shown to six
			// significant digits. For example, a raw 2048000 would display as 2.048.
			m_frequencyRxPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
				m_view.FrequencyRx,
				new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-6));

			// The offset presenter is given the ppb unit, while the interface configuration
			// control labels its offset fields with a ppm caption.
			m_frequencyOffsetRxPresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(
				m_view.FrequencyOffsetRx,
				ViewItemPresenterFactory.DataStateManagementHelper,
				ViewItemPresenterFactory.UserBlocker,
				new ValueTranslatorDouble(),
				FrequencyOffsetUnit.Ppm);

			// Both presenters must be created here before the first model message, because the
			// frequency handler uses them without a null check.
			RegisterViewItemPresenter(m_frequencyRxPresenter);
			RegisterViewItemPresenter(m_frequencyOffsetRxPresenter);
		}

		/// <summary>
		/// Provides control implementers an override method to register for model messages within the Connect method.
		/// </summary>
		protected override void OnApplicationConnectModels()
		{
			// The frequency is a client model, and the client database delivers instantly only: a
			// delayed order gets no warehouse, so the frequency never shows and its account never
			// closes (the application then never ends).
			ModelDistributionOrder.Add(
				Distribution
					.Of(m_modelProvider.FrequencyRxID)
					.To(OnFrequencyRxReceivedHandler)
					.At(DeliveryRate.Instant));
		}

		#endregion

		#region model event handlers

		/// <summary>
		/// Handles the FrequencyRxReceived event of the RxFreqAppControlPresenter class.
		/// </summary>
		/// <param name="modelID">The model ID that was received.</param>
		/// <param name="dataModel">The data model.</param>
		private void OnFrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			var dbFreqRx = dataModel as IDbFrequencyRx;
			if (dbFreqRx != null)
			{
				m_frequencyRxPresenter.SetDbData(dbFreqRx.LiveFrequencyRx);
				m_frequencyOffsetRxPresenter.SetDbData(dbFreqRx.LiveFrequencyOffsetRx);
			}

			else
			{
				// Any other model type arriving on this ID is treated as an error, not ignored.
				Guard.Throw(new ApplicationException("dataModel must be of type IDbFrequencyRx"));
			}
		}

		#endregion
	}
}
