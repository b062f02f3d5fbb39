using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter for the Ds1 layer's global error/alarm injection settings. It fills the alarm and
    /// error lists from the received Ds1 injection object and writes the user's choice back through
    /// the Ds1 injection control.
    /// </summary>
    public class Ds1GlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        /// <summary>
        /// These list presenters are created in OnBaseRegisterViewItemPresenter and stay null until
        /// then.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds1AlarmType> m_alarmTypeViewItemPresenter = null;
        private IDbDataValidListViewItemPresenter<Ds1ErrorType> m_errorTypeViewItemPresenter = null;
        /// <summary>
        /// The automated and manual error lists come from the last accepted injection object. They
        /// stay null until one arrives, so error selections are dropped until then.
        /// </summary>
        private IDbDataValidList<Ds1ErrorType> m_automatedErrorTypeDbData = null;
        private IDbDataValidList<Ds1ErrorType> m_manualErrorTypeDbData = null;
        

        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IDs1GlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
        private IDbDs1InjectionCtrl Ds1InjectionProcessor { get; set; }

        public Ds1GlobalErrorAlarmInjectionLayerConfigurationPresenter(
            IGlobalErrorAlarmInjectionLayerConfigurationView view,
            IDs1GlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Both list presenters share the defect label as a state-dependent item, so the label
        /// follows the state of whichever list is in use.
        /// </summary>
        protected sealed override void OnBaseRegisterViewItemPresenter()
        {
            m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                View.AlarmDefectViewItem,
                new ValidListReferenceDs1AlarmType().ReferenceList,
                OnAlarmTypeChanged);

            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                View.ErrorDefectViewItem,
                new ValidListReferenceDs1ErrorType().ReferenceList,
                OnErrorTypeChanged);

            m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            base.RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
            base.RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
        }

        /// <summary>
        /// The injection control has to be taken from the provider before any injection object is
        /// delivered. Otherwise the change handlers would write to a null processor.
        /// </summary>
        protected sealed override void OnBaseConnectModels()
        {
            Ds1InjectionProcessor = ModelProvider.Ds1InjectionTxOperation;

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.Ds1InjectionTxID).At(DeliveryRate.Instant).To(OnDs1InjectionReceivedHandler));
        }

        protected sealed override void OnBaseDisconnectModels()
        {
        }

        /// <summary>
        /// The base class uses this control for the shared injection settings. It is null until the
        /// models are connected.
        /// </summary>
        protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
        {
            return Ds1InjectionProcessor;
        }

        protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
        {
            IDbDs1Injection ds1Injection = data as IDbDs1Injection;

            if (null != ds1Injection)
            {
                // Objects in other states are ignored, so the lists keep their last accepted
                // content.
                if (ObjectState.Readonly == ds1Injection.State || ObjectState.Editable == ds1Injection.State)
                {
                    m_automatedErrorTypeDbData = ds1Injection.AutomatedErrorType;
                    m_manualErrorTypeDbData = ds1Injection.ManualErrorType;

                    // Send extracted information to the view.
                    m_alarmTypeViewItemPresenter.SetDbData(ds1Injection.AlarmType);
                    // The visible error list is fed from the manual error list. The automated list
                    // is kept only to check values in OnErrorTypeChanged.
                    m_errorTypeViewItemPresenter.SetDbData(ds1Injection.ManualErrorType);

                    // Only one list stays visible: the alarm list in alarm mode and the error list
                    // in every other mode.
                    if (GlobalInjectionType.Alarm == this.GlobalInjectionType)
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

        /// <summary>
        /// Objects of any other type are ignored, as are nulls.
        /// </summary>
        private void OnDs1InjectionReceivedHandler(IModelID id, IDbObject data)
        {
            IDbDs1Injection ds1Injection = data as IDbDs1Injection;

            if (null != ds1Injection)
            {
                base.UpdateBaseInjectionContent(ds1Injection);
            }
        }

        /// <summary>
        /// A value is written only to the targets whose available list holds it. It can go to both,
        /// one or neither, so a value missing from both lists is dropped without notice.
        /// </summary>
        private void OnErrorTypeChanged(Ds1ErrorType value)
        {
            if (null != m_automatedErrorTypeDbData && m_automatedErrorTypeDbData.AvailableList.Contains(value))
            {
                Ds1InjectionProcessor.AutomatedErrorType = value;
            }

            if (null != m_manualErrorTypeDbData && m_manualErrorTypeDbData.AvailableList.Contains(value))
            {
                Ds1InjectionProcessor.ManualErrorType = value;
            }
        }

        /// <summary>
        /// Alarm values are written without any availability check.
        /// </summary>
        private void OnAlarmTypeChanged(Ds1AlarmType value)
        {
            Ds1InjectionProcessor.AlarmType = value;
        }
    }
}
