/*
 * Presenter for the hop path part of a global error/alarm injection configuration view. The
 * constructor keeps the Tx SONET/SDH mode, which later selects the reference lists used by the
 * alarm and error selectors created in OnBaseRegisterViewItemPresenter. OnBaseConnectModels takes
 * the hop injection controller and subscribes to instant delivery of the hop injection object;
 * each object received is passed to UpdateBaseInjectionContent. OnUpdateAlarmErrorTypeList loads
 * the received alarm list and manual error list into the selectors and hides one selector based on
 * the base's GlobalInjectionType. User choices flow back through the callbacks into the
 * controller, so those callbacks depend on OnBaseConnectModels having set it.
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
    public class HopGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IHopGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Set in OnBaseConnectModels and null until then. Both change callbacks write through it.
        /// </summary>
        private IDbBasePathInjectionCtrl HopInjectionProcessor { get; set; }

        // Alarm Type
        private IDbDataValidListViewItemPresenter<SdhPathAlarmType> m_alarmTypeViewItemPresenter = null;

        // Error Type
        private IDbDataValidListViewItemPresenter<SdhPathErrorType> m_errorTypeViewItemPresenter = null;

        /// <summary>
        /// Kept from the last Readonly or Editable injection object so that OnErrorTypeChanged can
        /// tell which list a chosen error type belongs to. Both fields stay null until such an
        /// object arrives.
        /// </summary>
        private IDbDataValidList<SdhPathErrorType> m_automatedErrorTypeDbData = null;
        private IDbDataValidList<SdhPathErrorType> m_manualErrorTypeDbData = null;

		/// <summary>
		/// Replaced in the constructor by the Tx mode. It decides which reference lists the two
		/// selectors are built from.
		/// </summary>
		private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

		public HopGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view, IHopGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, ISonetSdhModeTxLayoutParam layoutParam)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
			// Only the Tx mode is taken from layoutParam, and it is read once, at construction.
			m_sonetSdhMode = layoutParam.SonetSdhModeTx;
        }

        //
        // Override from GlobalErrorAlarmInjectionLayerConfigurationPresenter
        //
        sealed protected override void OnBaseRegisterViewItemPresenter()
        {
            // Alarm Type
			m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhPathAlarmType>(View.AlarmDefectViewItem, new ValidListReferenceSdhPathAlarmType(m_sonetSdhMode).ReferenceList, OnAlarmTypeChanged);
            // The same defect label item is linked to both the alarm selector and the error
            // selector.
            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Error Type
			m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhPathErrorType>(View.ErrorDefectViewItem, new ValidListReferenceSdhPathErrorType(m_sonetSdhMode).ReferenceList, OnErrorTypeChanged);
            m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Both selectors are registered only after they have been built and linked.
            RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
            RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
        }
        sealed protected override void OnBaseConnectModels()
        {
            HopInjectionProcessor = ModelProvider.HopInjectionOperation;
            // Instant delivery routes each new hop injection object to
            // OnHopInjectionReceivedHandler.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopInjectionID).At(DeliveryRate.Instant).To(OnHopInjectionReceivedHandler));
        }
        sealed protected override void OnBaseDisconnectModels()
        {}
        /// <summary>
        /// Get the IDbBaseInjectionCtrl that contain IDbBaseInjection for this LayerConfigurationPresenter
        /// </summary>
        protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
		{
			// Returns null if called before OnBaseConnectModels has run.
			return HopInjectionProcessor;
		}
		/// <summary>
		/// This method must be used, by derivate class, to update the list of
		/// AlarmType and ErrorType when a new IDbBaseInjection is received.
		/// </summary>
		/// <param name="data">IDbBaseInjection received</param>
        sealed protected override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
		{
			IDbBasePathInjection pathInjection = data as IDbBasePathInjection;
			if (pathInjection != null)
            {
                // Only Readonly or Editable objects refresh the lists; other states leave the
                // stored lists and selectors as they are.
                if (pathInjection.State == ObjectState.Readonly || pathInjection.State == ObjectState.Editable)
                {
                    // Both error lists are kept even though only the manual one is shown, because
                    // the error callback checks membership against each of them.
                    m_automatedErrorTypeDbData = pathInjection.AutomatedErrorType;
                    m_manualErrorTypeDbData = pathInjection.ManualErrorType;

                    m_alarmTypeViewItemPresenter.SetDbData(pathInjection.AlarmType);
                    // The error selector is given the manual error list only.
                    m_errorTypeViewItemPresenter.SetDbData(pathInjection.ManualErrorType);

                    // Error visibility
                    if (base.GlobalInjectionType == GlobalInjectionType.Alarm)
                    {
                        // Exactly one selector is hidden on each accepted update. Alarm hides the
                        // error selector, and every other injection type hides the alarm selector.
                        // Nothing here makes a hidden selector visible again.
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

		void OnHopInjectionReceivedHandler(IModelID id, IDbObject data)
		{
			// Objects that are not path injections are ignored.
			IDbBasePathInjection pathInjection = data as IDbBasePathInjection;
			if (pathInjection != null)
			{
				UpdateBaseInjectionContent(pathInjection);
			}
		}

		#endregion

        #region "Callback"

        private void OnErrorTypeChanged(SdhPathErrorType value)
        {
            // A value found in both lists is written to both settings, and a value found in
            // neither list is dropped. For example, a type present only in the manual list sets
            // only ManualErrorType.
            if (m_automatedErrorTypeDbData != null && m_automatedErrorTypeDbData.AvailableList.Contains(value))
            {
				HopInjectionProcessor.AutomatedErrorType = value;
            }
            if (m_manualErrorTypeDbData != null && m_manualErrorTypeDbData.AvailableList.Contains(value))
            {
                HopInjectionProcessor.ManualErrorType = value;
            }
        }

        private void OnAlarmTypeChanged(SdhPathAlarmType value)
        {
			// Written straight through with no list check, unlike the error callback.
			HopInjectionProcessor.AlarmType = value;
        }

        #endregion
    }
}
