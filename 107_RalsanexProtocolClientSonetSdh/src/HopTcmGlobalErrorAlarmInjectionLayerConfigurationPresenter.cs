/*
 * Presenter for the hop TCM Tx part of a global error/alarm injection configuration view. The
 * constructor keeps the Tx SONET/SDH mode, and the selectors built in
 * OnBaseRegisterViewItemPresenter take their reference lists from that mode at the Hop level.
 * OnBaseConnectModels takes the TCM Tx injection controller and subscribes to instant delivery of
 * its object; received objects go to UpdateBaseInjectionContent. OnUpdateAlarmErrorTypeList fills
 * the selectors from a Readonly or Editable object and hides one of them. The callbacks write user
 * choices back through the controller that OnBaseConnectModels sets.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class HopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
	{
		private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
		private IHopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Null until OnBaseConnectModels runs. GetBaseInjectionProcessor and both callbacks use
		/// it.
		/// </summary>
		private IDbTcmInjectionTxCtrl HopTcmInjectionTxProcessor { get; set; }

		// Alarm Type
		private IDbDataValidListViewItemPresenter<TcmAlarmType> m_alarmTypeViewItemPresenter = null;

		// Error Type
		private IDbDataValidListViewItemPresenter<TcmErrorType> m_errorTypeViewItemPresenter = null;

		/// <summary>
		/// Kept from the last accepted TCM Tx object so that OnErrorTypeChanged can route a chosen
		/// value to the automated setting, the manual setting, or both.
		/// </summary>
		private IDbDataValidList<TcmErrorType> m_automatedErrorTypeDbData = null;
		private IDbDataValidList<TcmErrorType> m_manualErrorTypeDbData = null;

		/// <summary>
		/// Replaced in the constructor by the Tx mode, which is read once there.
		/// </summary>
		private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

		public HopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, IHopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, ISonetSdhModeTxLayoutParam layoutParam)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			m_sonetSdhMode = layoutParam.SonetSdhModeTx;
		}

		//
		// Override from GlobalErrorAlarmInjectionLayerConfigurationPresenter
		//
		sealed protected override void OnBaseRegisterViewItemPresenter()
		{
			// Alarm Type
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TcmAlarmType>(View.AlarmDefectViewItem, new ValidListReferenceTcmAlarmType(m_sonetSdhMode, HopLopType.Hop).ReferenceList, OnAlarmTypeChanged);
			m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			// Error Type
			m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TcmErrorType>(View.ErrorDefectViewItem, new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Hop).ReferenceList, OnErrorTypeChanged);
			m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

			// Both selectors are registered only after they have been built and linked to the
			// defect label.
			RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
			RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
		}
		sealed protected override void OnBaseConnectModels()
		{
			HopTcmInjectionTxProcessor = ModelProvider.HopTcmInjectionTxOperation;
			// Each new TCM Tx object is delivered at once to OnHopTcmInjectionTxReceivedHandler.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmInjectionTxID).At(DeliveryRate.Instant).To(OnHopTcmInjectionTxReceivedHandler));
		}
		sealed protected override void OnBaseDisconnectModels()
		{ }
		/// <summary>
		/// Get the IDbBaseInjectionCtrl that contain IDbBaseInjection for this LayerConfigurationPresenter
		/// </summary>
		protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			// Returns null if called before OnBaseConnectModels has run.
			return HopTcmInjectionTxProcessor;
		}
		/// <summary>
		/// This method must be used, by derivate class, to update the list of
		/// AlarmType and ErrorType when a new IDbBaseInjection is received.
		/// </summary>
		/// <param name="data">IDbBaseInjection received</param>
		sealed protected override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			IDbTcmInjectionTx injectionTx = data as IDbTcmInjectionTx;
			if (injectionTx != null)
			{
				// Refreshes happen only for Readonly or Editable objects, the same rule as the
				// path presenter.
				if (injectionTx.State == ObjectState.Readonly || injectionTx.State == ObjectState.Editable)
				{
					// Both error lists are stored so that the error callback can check membership
					// in each. The selector shows only the manual list.
					m_automatedErrorTypeDbData = injectionTx.AutomatedErrorType;
					m_manualErrorTypeDbData = injectionTx.ManualErrorType;

					m_alarmTypeViewItemPresenter.SetDbData(injectionTx.AlarmType);
					m_errorTypeViewItemPresenter.SetDbData(injectionTx.ManualErrorType);

					// Error visibility
					if (base.GlobalInjectionType == GlobalInjectionType.Alarm)
					{
						// An Alarm injection hides the error selector, and any other type hides
						// the alarm selector. Neither selector is made visible again here.
						View.ErrorDefectViewItem.Visible = false;
					}
					else
					{
						View.AlarmDefectViewItem.Visible = false;
					}
				}
			}
		}

		#region Model reveiced handler

		void OnHopTcmInjectionTxReceivedHandler(IModelID id, IDbObject data)
		{
			// Objects that are not TCM Tx injections are ignored.
			IDbTcmInjectionTx injectionTx = data as IDbTcmInjectionTx;
			if (injectionTx != null)
			{
				UpdateBaseInjectionContent(injectionTx);
			}
		}

		#endregion

		#region "Callback"

		private void OnErrorTypeChanged(TcmErrorType value)
		{
			// A value listed in both lists updates both settings, and a value absent from both is
			// dropped. For example, a type present only in the automated list sets only
			// AutomatedErrorType.
			if (m_automatedErrorTypeDbData != null && m_automatedErrorTypeDbData.AvailableList.Contains(value))
			{
				HopTcmInjectionTxProcessor.AutomatedErrorType = value;
			}
			if (m_manualErrorTypeDbData != null && m_manualErrorTypeDbData.AvailableList.Contains(value))
			{
				HopTcmInjectionTxProcessor.ManualErrorType = value;
			}
		}

		private void OnAlarmTypeChanged(TcmAlarmType value)
		{
			// The alarm choice is written directly, with no list check.
			HopTcmInjectionTxProcessor.AlarmType = value;
		}

		#endregion
	}
}
