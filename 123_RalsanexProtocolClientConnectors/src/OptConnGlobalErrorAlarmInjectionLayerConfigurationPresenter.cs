/*
 * Optical connector counterpart of the injection presenter, with a single alarm-type list and no
 * error-type list. On connect it captures the optical injection control object and subscribes
 * directly to the optical injection model. Deliveries are handed to the base through
 * UpdateBaseInjectionContent. The OnUpdateAlarmErrorTypeList override also reloads the alarm
 * choices when the model is readable. A user's alarm choice is written straight back to the
 * control object.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class OptConnGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		#region Members
		/// <summary>
		/// Built at registration because the optical alarm values are fixed.
		/// </summary>
		private IDbDataValidListViewItemPresenter<OpticalAlarmTypeRx> m_alarmTypeViewItemPresenter;
		#endregion

		#region Properties

		private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Null until OnBaseConnectModels runs; GetBaseInjectionProcessor and OnAlarmTypeChanged
		/// both use it.
		/// </summary>
		private IDbOpConnInjectionCtrl OptConnInjectionProcessor { get; set; }
		#endregion

		public OptConnGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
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
			// The change callback is wired here, so selections flow straight back to the
			// processor.
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				View.AlarmDefectViewItem, new ValidListReferenceOpticalAlarmTypeRx().ReferenceList,
				OnAlarmTypeChanged);
			// The defect label follows the alarm list's state.
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);
			RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
		}

		protected sealed override void OnBaseConnectModels()
		{
			// The processor is captured before the subscription is added, so it exists before any
			// injection model is delivered.
			OptConnInjectionProcessor = ModelProvider.OpticalConnectorInjectionOperation;
			// Unlike the electrical version, no interface setup is needed first, so the injection
			// model is subscribed at once.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OpticalConnectorInjectionID).At(DeliveryRate.Instant).To(OnOptConnInjectionReceivedHandler));
		}

		/// <summary>
		/// Nothing to release; the subscription is held in ModelDistributionOrder.
		/// </summary>
		protected sealed override void OnBaseDisconnectModels()
		{
			
		}
		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			return OptConnInjectionProcessor;
		}

		/// <summary>
		/// Data that is not an optical injection model is ignored.
		/// </summary>
		protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			var opticalAlarmInjectionData = data as IDbOpConnInjection;
			if (opticalAlarmInjectionData != null)
			{
				// The base content is updated for every optical injection model, whatever its
				// state.
				UpdateBaseInjectionContent(opticalAlarmInjectionData);
				// The alarm list is loaded only while the model is Readonly or Editable. In other
				// states the previous list stays.
				if (opticalAlarmInjectionData.State == ObjectState.Readonly ||
					opticalAlarmInjectionData.State == ObjectState.Editable)
				{
					m_alarmTypeViewItemPresenter.SetDbData(opticalAlarmInjectionData.AlarmType);
				}
			}
		}
		#endregion

		/// <summary>
		/// Forwards optical injection data to the base and ignores other model types.
		/// </summary>
		private void OnOptConnInjectionReceivedHandler(IModelID id, IDbObject data)
		{
			var opticalAlarmInjectionData = data as IDbOpConnInjection;
			if (opticalAlarmInjectionData != null)
			{
				UpdateBaseInjectionContent(opticalAlarmInjectionData);
			}
		}
		/// <summary>
		/// Writes the chosen alarm type to the processor; the processor must already be captured.
		/// </summary>
		private void OnAlarmTypeChanged(OpticalAlarmTypeRx value)
		{
			OptConnInjectionProcessor.AlarmType = value;
		}
	}
}
