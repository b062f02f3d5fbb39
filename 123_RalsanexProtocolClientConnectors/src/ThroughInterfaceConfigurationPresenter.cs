/*
 * Binds the controls of a through-mode interface, which span both directions of a connector, to
 * its Rx and Tx data models. Registration builds five item presenters for termination, line
 * coding, LBO, frequency and frequency offset, all unconditionally, and hands each to the base
 * class. Model connection routes the Rx electrical, Tx electrical and Rx frequency models to
 * handlers that fill those presenters. Termination and line-coding selections are written to the
 * Rx electrical setup operation, and LBO selections to the Tx one. The connector and interface IDs
 * reported to the base are the Rx ones.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class ThroughInterfaceConfigurationPresenter : InterfaceConfigurationPresenter
	{
		#region Members

		private readonly IThroughInterfaceConfigurationControlView m_view;
		/// <summary>
		/// Provides both directions' model IDs and operation objects; only the Tx electrical model
		/// and Tx operation are used, for LBO, and everything else is Rx-side.
		/// </summary>
		private readonly IConnectorTxRxSetupModelProvider m_modelProvider;

		/// <summary>
		/// Null until OnBaseRegisterViewItemPresenter assigns them; each model handler dereferences
		/// its presenters without a check, so registration must come first.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
		private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
		private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
		private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
		private IDbDataFrequencyOffsetViewItemPresenter m_offsetTextPresenter;

		#endregion
		#region Constructor

		public ThroughInterfaceConfigurationPresenter(
			IThroughInterfaceConfigurationControlView view,
			IConnectorTxRxSetupModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			// These checks run after the base constructor has already received view and
			// modelProvider.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_view = view;
			m_modelProvider = modelProvider;
		}

		#endregion
		#region Overrides of InterfaceConfigurationPresenter

		protected override void OnBaseRegisterViewItemPresenter()
		{
			m_terminationListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				m_view.Termination,
				new ValidListReferenceTerminationMode().ReferenceList,
				OnTerminationViewItemSelectionChanged);
			// Line coding is created regardless of topology here, so the Rx electrical handler can
			// set it without a guard.
			m_lineCodingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding,
				new ValidListReferenceLineCoding().ReferenceList,
				OnLineCodingViewItemSelectionChanged);

			m_lboListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LBO,
				new ValidListReferenceLbo().ReferenceList,
				OnLboViewItemSelectionChanged);

			// The frequency translator gets the six-significant-digit mask and 1e-06 as given; the
			// offset presenter starts in ppm with a default translator.
			m_frequencyTextPresenter = base.ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.Frequency,
	new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-06));

			m_offsetTextPresenter = base.ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.Offset,
				base.ViewItemPresenterFactory.DataStateManagementHelper, base.ViewItemPresenterFactory.UserBlocker,
				new ValueTranslatorDouble(), FrequencyOffsetUnit.Ppm);

			RegisterViewItemPresenter(m_terminationListPresenter);
			RegisterViewItemPresenter(m_lineCodingListPresenter);
			RegisterViewItemPresenter(m_lboListPresenter);
			RegisterViewItemPresenter(m_frequencyTextPresenter);
			RegisterViewItemPresenter(m_offsetTextPresenter);
		}

		protected sealed override void OnBaseApplicationConnectModels()
		{
			// Both electrical subscriptions hinge on the Rx electrical ID. When it is null,
			// termination, line coding and LBO receive no data, and the Tx ID is never tested on
			// its own.
			if (m_modelProvider.ElectricalConnectorSetupRxID != null)
			{
				ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID)
					.To(OnRxElectricalConfigurationReceivedHandler)
					.At(DeliveryRate.Instant));
				ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupTxID)
					.To(OnTxElectricalConfigurationReceivedHandler)
					.At(DeliveryRate.Instant));
			}
			// The Rx frequency model is subscribed in every case, independent of the electrical
			// IDs.
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRxID)
					.To(OnRxFrequencyReceivedHandler)
					.At(DeliveryRate.Instant));
		}

		private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbElecConnConfigurationTx electricalModel = dataModel as IDbElecConnConfigurationTx;
			Guard.ThrowIfTrue(electricalModel == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

			// LBO is the only value taken from the Tx electrical model.
			m_lboListPresenter.SetDbData(electricalModel.Lbo);
		}


		private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbElecConnConfigurationRx electricalModel = dataModel as IDbElecConnConfigurationRx;
			Guard.ThrowIfTrue(electricalModel == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

			m_terminationListPresenter.SetDbData(electricalModel.TerminationMode);
			m_lineCodingListPresenter.SetDbData(electricalModel.LineCoding);
		}

		private void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbFrequencyRx frequencyModel = dataModel as IDbFrequencyRx;
			Guard.ThrowIfTrue(frequencyModel == null, new ApplicationException("dataModel must be of type IDbFrequencyTx"));

			m_frequencyTextPresenter.SetDbData(frequencyModel.LiveFrequencyRx);
			m_offsetTextPresenter.SetDbData(frequencyModel.LiveFrequencyOffsetRx);
			// Applying the live offset's current unit after its value replaces the initial ppm
			// unit on each update.
			m_offsetTextPresenter.SetFrequencyOffsetUnit(frequencyModel.LiveFrequencyOffsetRx.Value.CurrentUnit);
		}

		private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
		{
			m_modelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
		}

		private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
		{
			m_modelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
		}

		private void OnLboViewItemSelectionChanged(ElectricalLbo args)
		{
			// LBO selections go to the Tx operation, whereas termination and line coding above go
			// to the Rx operation.
			m_modelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
		}

		/// <summary>
		/// Both IDs are taken from the Rx side even though this presenter also drives the Tx LBO
		/// setting.
		/// </summary>
		protected override IModelID GetConnectorId()
		{
			return m_modelProvider.ConnectorSetupRxID;	
		}

		protected override IModelID GetInterfaceId()
		{
			return m_modelProvider.InterfaceSetupRxID;		
		}

		#endregion
	}
}
