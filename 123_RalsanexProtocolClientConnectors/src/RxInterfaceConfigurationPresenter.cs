/*
 * Binds the receive-side interface configuration controls of a connector to its data models.
 * During registration it builds item presenters for termination, line coding, frequency and
 * frequency offset, and hands them to the base class. During model connection it routes the Rx
 * electrical setup and Rx frequency models to handlers that push their values into those
 * presenters. User selections in the termination and line-coding lists flow the other way and are
 * written onto the provider's Rx electrical setup operation object. The line-coding presenter
 * exists only when the layout topology is not Direct, and each use of it repeats that check.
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
	public class RxInterfaceConfigurationPresenter : InterfaceConfigurationPresenter
	{
		#region Members

		/// <summary>
		/// Supplies the termination, line-coding, frequency and offset controls used when the item
		/// presenters are built; the base class receives the same view.
		/// </summary>
		readonly private IRxInterfaceConfigurationControlView m_view;
		readonly private IConnectorRxSetupModelProvider m_modelProvider;
		/// <summary>
		/// Only its Topology is read, and it decides whether line coding is presented at all; the
		/// base constructor never receives this parameter.
		/// </summary>
		readonly private IInterfaceConfigurationLayoutParam m_layoutParam;

		/// <summary>
		/// These four stay null until OnBaseRegisterViewItemPresenter assigns them, so the model
		/// handlers depend on registration having happened first.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
		private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
		private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
		private IDbDataFrequencyOffsetViewItemPresenter m_offsetPresenter;
	
		#endregion
		#region Constructor

		public RxInterfaceConfigurationPresenter(IRxInterfaceConfigurationControlView view,
			IConnectorRxSetupModelProvider modelProvider,
			IInterfaceConfigurationLayoutParam layoutParam,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			// These checks run after the base constructor has already received view and
			// modelProvider; layoutParam is validated only here because the base never sees it.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			m_view = view;
			m_modelProvider = modelProvider;
			m_layoutParam = layoutParam;
		}

		#endregion
		#region Overrides of InterfaceConfigurationPresenter

		protected override void OnBaseRegisterViewItemPresenter()
		{
			m_terminationListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				m_view.Termination,
				new ValidListReferenceTerminationMode().ReferenceList,
				OnTerminationViewItemSelectionChanged);

			// With a Direct topology no line-coding presenter is created or registered and the
			// field stays null, so OnRxElectricalConfigurationReceivedHandler must test the same
			// condition before touching it.
			if (m_layoutParam.Topology != Instrument.FrameworkTypes.TestSetup.Topology.Direct)
			{
				m_lineCodingListPresenter =
					base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding,
					new ValidListReferenceLineCoding().ReferenceList,
					OnLineCodingViewItemSelectionChanged);

				RegisterViewItemPresenter(m_lineCodingListPresenter);
			}

			// The format string and 1e-06 are given to the translator as shown; the offset
			// presenter below gets a default translator and starts in ppm until a model supplies
			// its own unit.
			m_frequencyTextPresenter = base.ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.Frequency,
	new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-06));
			m_offsetPresenter = base.ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.Offset,
				base.ViewItemPresenterFactory.DataStateManagementHelper, base.ViewItemPresenterFactory.UserBlocker,
				new ValueTranslatorDouble(), FrequencyOffsetUnit.Ppm);
			RegisterViewItemPresenter(m_terminationListPresenter);
			RegisterViewItemPresenter(m_frequencyTextPresenter);
			RegisterViewItemPresenter(m_offsetPresenter);
		}

		protected sealed override void OnBaseApplicationConnectModels()
		{
			// A null electrical setup ID skips that subscription entirely, so termination and line
			// coding receive no model data, while the frequency model is subscribed
			// unconditionally.
			if(m_modelProvider.ElectricalConnectorSetupRxID != null)
			{
				ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID)
					.To(OnRxElectricalConfigurationReceivedHandler)
					.At(DeliveryRate.Instant));
			}

			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRxID)
					.To(OnRxFrequencyReceivedHandler)
					.At(DeliveryRate.Instant));
		}

		private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbElecConnConfigurationRx electricalModel = dataModel as IDbElecConnConfigurationRx;
			// A model of the wrong type raises ApplicationException rather than leaving the
			// controls silently unchanged.
			Guard.ThrowIfTrue(electricalModel == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

			m_terminationListPresenter.SetDbData(electricalModel.TerminationMode);
			
			if (m_layoutParam.Topology != Instrument.FrameworkTypes.TestSetup.Topology.Direct)
			{
				m_lineCodingListPresenter.SetDbData(electricalModel.LineCoding);
			}
		}

		private void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbFrequencyRx frequencyModel = dataModel as IDbFrequencyRx;
			Guard.ThrowIfTrue(frequencyModel == null, new ApplicationException("dataModel must be of type IDbFrequencyRx"));

			m_frequencyTextPresenter.SetDbData(frequencyModel.LiveFrequencyRx);
			m_offsetPresenter.SetDbData(frequencyModel.LiveFrequencyOffsetRx);
			// The unit is reapplied after the value on each update, so the ppm chosen at creation
			// is replaced by whatever unit the live offset currently carries.
			m_offsetPresenter.SetFrequencyOffsetUnit(frequencyModel.LiveFrequencyOffsetRx.Value.CurrentUnit);
		}

		private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
		{
			// Selection changes are written to the provider's operation object, not to the model
			// instance received by the handlers.
			m_modelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
		}

		private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
		{
			m_modelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
		}

		/// <summary>
		/// Both identifiers come from the Rx side of the provider.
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
