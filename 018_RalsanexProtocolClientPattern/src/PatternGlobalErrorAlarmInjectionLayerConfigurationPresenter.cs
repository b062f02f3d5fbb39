using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;


using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Presenter for the pattern injection layer, which lets the user choose the alarm type or
    /// error type to inject and writes the choice to the pattern injection controller.
    /// </summary>
    public class PatternGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        // Used for Error Defect layer
        IDbDataValidListViewItemPresenter<PatternAlarmType> m_alarmTypeViewItemPresenter;
        IDbDataValidListViewItemPresenter<PatternErrorType> m_errorTypeViewItemPresenter;
        private IDbDataValidList<PatternErrorType> m_automatedErrorTypeDbData = null;
        private IDbDataValidList<PatternErrorType> m_manualErrorTypeDbData = null;
        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
        private IDbPatternInjectionCtrl PatternInjectionProcessor { get; set; }
        public PatternGlobalErrorAlarmInjectionLayerConfigurationPresenter(IGlobalErrorAlarmInjectionLayerConfigurationView view,
            IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            this.View = view;
            this.ModelProvider = modelProvider;
        }

        protected sealed override void OnBaseRegisterViewItemPresenter()
        {

            // Init Alarm Defect controls
            m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternAlarmType>(View.AlarmDefectViewItem, new ValidListReferencePatternAlarmType().ReferenceList,
                OnAlarmTypeChanged);
            // Both type lists drive the state of the same defect label.
            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternErrorType>(View.ErrorDefectViewItem, new ValidListReferencePatternErrorType().ReferenceList,
                OnErrorTypeChanged);
            m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Register presenters
            RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
            RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
        }

        /// <summary>
        /// The controller is taken before the distribution is added, so handlers that write to it
        /// do not find it null once data starts arriving.
        /// </summary>
        protected sealed override void OnBaseConnectModels()
        {
            PatternInjectionProcessor = ModelProvider.PatternInjectionOperation;

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternInjectionID).At(DeliveryRate.Instant).To(OnPatternInjectionReceivedHandler));
        }

        protected sealed override void OnBaseDisconnectModels()
        {
        }

        protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
        {
            return PatternInjectionProcessor;
        }

        /// <summary>
        /// The lists are only refreshed when the object's state is Readonly or Editable; data with any
        /// other state, or not a pattern injection object, is ignored.
        /// </summary>
        protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
        {
            IDbPatternInjection dataPattern = data as IDbPatternInjection;
            if (dataPattern != null)
            {
                if ((dataPattern.State == ObjectState.Readonly) || (dataPattern.State == ObjectState.Editable))
                {
                    m_automatedErrorTypeDbData = dataPattern.AutomatedErrorType;
                    m_manualErrorTypeDbData = dataPattern.ManualErrorType;
                    m_alarmTypeViewItemPresenter.SetDbData(dataPattern.AlarmType);
                    // The error list shows the manual error types, while the automated list is
                    // only kept to check values against in OnErrorTypeChanged.
                    m_errorTypeViewItemPresenter.SetDbData(dataPattern.ManualErrorType);

                    // Only one defect list stays visible, depending on the global injection type.
                    if (GlobalInjectionType == GlobalInjectionType.Alarm)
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

        /**
         * Called when the PatternInjectionID is received from the server
         */
        private void OnPatternInjectionReceivedHandler(IModelID id, IDbObject data)
        {
            IDbPatternInjection dataPatternInjection = data as IDbPatternInjection;
            if (dataPatternInjection != null)
            {
                UpdateBaseInjectionContent(dataPatternInjection);
            }
        }

        /// <summary>
        ///  Setting ErrorType value to Automated and Manual
        /// </summary>
        private void OnErrorTypeChanged(PatternErrorType value)
        {
            // A chosen error type is written to each of the automated and manual settings whose
            // available list contains it, so one choice can set both, one or neither. Nothing is
            // written before the first Readonly or Editable data arrives.
            if (m_automatedErrorTypeDbData != null)
                if (m_automatedErrorTypeDbData.AvailableList.Contains(value))
                    PatternInjectionProcessor.AutomatedErrorType = value;

            if (m_manualErrorTypeDbData != null)
                if (m_manualErrorTypeDbData.AvailableList.Contains(value))
                    PatternInjectionProcessor.ManualErrorType = value;

        }

        /// <summary>
        ///  Setting AlarmType
        /// </summary>
        private void OnAlarmTypeChanged(PatternAlarmType value)
        {
            // No check is made here, so PatternInjectionProcessor must already be set by
            // OnBaseConnectModels.
            PatternInjectionProcessor.AlarmType = value;
        }
    }

    internal class PatternErrorTypeItem
    {
        public List<IDbDataErrorAlarmErrorAppendageViewItemPresenter> Presenter = null;
        public ErrorAlarmDisplaySelector Selector;
        public IDbDataValidListViewItemPresenter<ErrorAlarmDisplaySelector> PresenterSelector = null;
    }
}
