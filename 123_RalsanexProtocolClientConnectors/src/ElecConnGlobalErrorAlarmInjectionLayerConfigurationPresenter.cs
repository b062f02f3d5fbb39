/*
 * Presents alarm and error injection settings for an electrical connector and writes the user's
 * choices back to the injection control object. The alarm list has a fixed set of values and is
 * built at registration. The error list depends on the selected interface, so it is built only
 * when the first Tx interface setup arrives. That first delivery also replaces the interface
 * subscription with one to the injection model. Injection updates cache the automated and manual
 * error lists. An error choice is then written to whichever of those lists contains it, which may
 * be both.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class ElecConnGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		#region Members

		private IDbDataValidListViewItemPresenter<ElectricalAlarmTypeTx> m_alarmTypeViewItemPresenter;
		private IDbDataValidListViewItemPresenter<ElectricalErrorTypeTx> m_errorTypeViewItemPresenter;
		/// <summary>
		/// Cached from the last Readonly or Editable injection model; OnErrorTypeChanged uses them
		/// only to decide which processor field receives a choice.
		/// </summary>
		private IDbDataValidList<ElectricalErrorTypeTx> m_automatedErrorTypeDbData;
		private IDbDataValidList<ElectricalErrorTypeTx> m_manualErrorTypeDbData;
		/// <summary>
		/// Set after the first Tx interface delivery so the subscription swap and error-list
		/// creation happen once.
		/// </summary>
		bool m_registeredToElectricalConnectorInjection = false;

		#endregion

		#region Properties

		private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Captured in OnBaseConnectModels; it is null before that, and both change callbacks write
		/// into it.
		/// </summary>
		private IDbElecConnInjectionCtrl ElecConnInjectionProcessor { get; set; }
		#endregion

		public ElecConnGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
			:base( view , modelProvider , modelDistributionManager
				   , viewItemPresenterFactory )
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			View = view;
			ModelProvider = modelProvider;
		}

		#region Implement GlobalErrorAlarmInjectionLayerConfigurationPresenter

		protected sealed override void OnBaseRegisterViewItemPresenter()
		{
			// Only the alarm list is built here; the error list waits for the interface selection,
			// which decides its allowed values.
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				View.AlarmDefectViewItem, new ValidListReferenceElectricalAlarmTypeTx().ReferenceList,
				OnAlarmTypeChanged);
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);
			RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
		}

		protected sealed override void OnBaseConnectModels()
		{
			ElecConnInjectionProcessor = ModelProvider.ElectricalConnectorInjectionOperation;
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupTxID).To(OnInterfaceTxReceivedHandler).At(DeliveryRate.Instant));
		}

		/// <summary>
		/// Nothing to release; the injection subscription is held in ModelDistributionOrder.
		/// </summary>
		protected sealed override void OnBaseDisconnectModels()
		{
			
		}
		/// <summary>
		/// Returns null until OnBaseConnectModels has run.
		/// </summary>
		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			return ElecConnInjectionProcessor;
		}
		
		/// <summary>
		/// The error presenter is connected by hand in OnInterfaceTxReceivedHandler instead of
		/// being registered, so it must be disconnected by hand here.
		/// </summary>
		protected override void OnApplicationDisconnectView()
		{
			m_errorTypeViewItemPresenter.DisconnectView();
		}

		/// <summary>
		/// Data of another injection type, or in a state other than Readonly or Editable, leaves
		/// the lists and cached values unchanged.
		/// </summary>
		protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			var electricalAlarmInjectionData = data as IDbElecConnInjection;
			if (electricalAlarmInjectionData != null)
			{
				if (electricalAlarmInjectionData.State == ObjectState.Readonly ||
					electricalAlarmInjectionData.State == ObjectState.Editable)
				{
					// Both lists are cached, but only the manual one is shown below; the automated
					// list is used only for routing in OnErrorTypeChanged.
					m_automatedErrorTypeDbData = electricalAlarmInjectionData.AutomatedErrorType;
					m_manualErrorTypeDbData = electricalAlarmInjectionData.ManualErrorType;

					m_alarmTypeViewItemPresenter.SetDbData(electricalAlarmInjectionData.AlarmType);
					m_errorTypeViewItemPresenter.SetDbData(electricalAlarmInjectionData.ManualErrorType);
					// One defect item is always hidden: Error hides ErrorDefectViewItem, and any
					// other injection type hides AlarmDefectViewItem.
					if (GlobalInjectionType == GlobalInjectionType.Error)
					{
						View.ErrorDefectViewItem.Visible = false;
					}
					else
					{
						View.AlarmDefectViewItem.Visible = false;
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// This both should be added once and all by responder, so let's do it here.
		/// </summary>
		private void OnInterfaceTxReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			if (!m_registeredToElectricalConnectorInjection)
			{
				// Subscribes to the injection model only after the interface is known, so its
				// handler can rely on the error presenter existing.
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorInjectionID).At(DeliveryRate.Instant).To(OnElecConnInjectionReceivedHandler));
				// Drops the interface subscription so this handler stops being called once the
				// swap is done.
				ModelDistributionOrder.Remove(ModelProvider.InterfaceSetupTxID);
				// Add and Remove are only queued until this call applies them.
				ModelDistributionOrder.ApplyOrderModifications();
				m_registeredToElectricalConnectorInjection = true;
				
				// The cast requires an interface setup model; its InterfaceSelection value chooses
				// which error types the list offers.
				m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
					View.ErrorDefectViewItem,
					new ValidListReferenceElectricalErrorTypeTx(((IDbInterfaceSetup)dataModel).InterfaceSelection.Value).ReferenceList,
					OnErrorTypeChanged);
				m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);
				// Connected here because this presenter was never registered with the base.
				m_errorTypeViewItemPresenter.ConnectView();
			}
		}

		/// <summary>
		/// Passes electrical injection data to the base and ignores any other model type.
		/// </summary>
		private void OnElecConnInjectionReceivedHandler(IModelID id, IDbObject data)
		{
			var electricalAlarmInjectionData = data as IDbElecConnInjection;
			if (electricalAlarmInjectionData != null)
			{
				UpdateBaseInjectionContent(electricalAlarmInjectionData);
			}
		}
		/// <summary>
		/// A value in both cached lists is written to both fields, and a value in neither is
		/// dropped. Before the first injection update both caches are null, so nothing is written.
		/// </summary>
		private void OnErrorTypeChanged(ElectricalErrorTypeTx value)
		{
			if (m_automatedErrorTypeDbData != null && m_automatedErrorTypeDbData.AvailableList.Contains(value))
			{
				ElecConnInjectionProcessor.AutomatedErrorType = value;
			}
			if (m_manualErrorTypeDbData != null && m_manualErrorTypeDbData.AvailableList.Contains(value))
			{
				ElecConnInjectionProcessor.ManualErrorType = value;
			}
		}
		/// <summary>
		/// Writes the choice straight through with no checks; the processor must already be
		/// captured.
		/// </summary>
		private void OnAlarmTypeChanged(ElectricalAlarmTypeTx value)
		{
			ElecConnInjectionProcessor.AlarmType = value;
		}
	}
}
