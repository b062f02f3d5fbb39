/*
 * Shows the E3 alarm and error type choices of a global error/alarm injection layer and writes the
 * user's picks back to an E3 injection controller. On connect it takes the controller from the
 * model provider and subscribes to the E3 injection model. Each received E3 injection goes to the
 * base class, and this class's update hook then fills the two list items and caches the automated
 * and manual error-type lists. Selections come back through the change callbacks, which check the
 * cached lists before writing. The list items must be registered before an injection update
 * arrives, and the controller must be connected before a selection is made.
 */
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
    public class E3GlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        private IDbDataValidListViewItemPresenter<E3AlarmType> m_alarmTypeViewItemPresenter = null;
        private IDbDataValidListViewItemPresenter<E3ErrorType> m_errorTypeViewItemPresenter = null;
        /// <summary>
        /// Cached from the last injection accepted in OnUpdateAlarmErrorTypeList and null until
        /// then, so OnErrorTypeChanged skips the automated write until an injection has been
        /// accepted.
        /// </summary>
        private IDbDataValidList<E3ErrorType> m_automatedErrorTypeDbData = null;
        private IDbDataValidList<E3ErrorType> m_manualErrorTypeDbData = null;
        

        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IE3GlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }
        private IDbE3InjectionCtrl E3InjectionProcessor { get; set; }

        public E3GlobalErrorAlarmInjectionLayerConfigurationPresenter(
            IGlobalErrorAlarmInjectionLayerConfigurationView view,
            IE3GlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // These checks run only after the base constructor has already received the same
            // arguments, because a base initializer executes first.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnBaseRegisterViewItemPresenter()
        {
            m_alarmTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                View.AlarmDefectViewItem,
                new ValidListReferenceE3AlarmType().ReferenceList,
                OnAlarmTypeChanged);

            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            m_errorTypeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                View.ErrorDefectViewItem,
                new ValidListReferenceE3ErrorType().ReferenceList,
                OnErrorTypeChanged);

            m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            base.RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
            base.RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
        }

        protected sealed override void OnBaseConnectModels()
        {
            // Until this runs, GetBaseInjectionProcessor returns null and the change callbacks
            // have no controller to write to.
            E3InjectionProcessor = ModelProvider.E3InjectionOperation;

            // Instant delivery calls OnE3InjectionReceivedHandler for each update of the E3
            // injection model.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.E3InjectionID).At(DeliveryRate.Instant).To(OnE3InjectionReceivedHandler));
        }

        protected sealed override void OnBaseDisconnectModels()
        {
        }

        protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
        {
            return E3InjectionProcessor;
        }

        protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
        {
            IDbE3Injection e3Injection = data as IDbE3Injection;

            if (null != e3Injection)
            {
                // Injections in any other state leave the cached lists and both view items as they
                // were.
                if (ObjectState.Readonly == e3Injection.State || ObjectState.Editable == e3Injection.State)
                {
                    m_automatedErrorTypeDbData = e3Injection.AutomatedErrorType;
                    m_manualErrorTypeDbData = e3Injection.ManualErrorType;

                    // Send extracted information to the view.
                    m_alarmTypeViewItemPresenter.SetDbData(e3Injection.AlarmType);
                    // The error item is filled from the manual list only; the automated list is
                    // kept just for the membership check in OnErrorTypeChanged.
                    m_errorTypeViewItemPresenter.SetDbData(e3Injection.ManualErrorType);

                    // Any global injection type other than Alarm is handled as an error injection
                    // and hides the alarm item instead.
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

        private void OnE3InjectionReceivedHandler(IModelID id, IDbObject data)
        {
            // Objects that are not E3 injections are dropped without any update.
            IDbE3Injection e3Injection = data as IDbE3Injection;

            if (null != e3Injection)
            {
                base.UpdateBaseInjectionContent(e3Injection);
            }
        }

        private void OnErrorTypeChanged(E3ErrorType value)
        {
            // One value can set both fields: if it is in both the automated and manual lists, both
            // are written, and if it is in neither list, the controller is left unchanged.
            if (null != m_automatedErrorTypeDbData && m_automatedErrorTypeDbData.AvailableList.Contains(value))
            {
                E3InjectionProcessor.AutomatedErrorType = value;
            }

            if (null != m_manualErrorTypeDbData && m_manualErrorTypeDbData.AvailableList.Contains(value))
            {
                E3InjectionProcessor.ManualErrorType = value;
            }
        }

        private void OnAlarmTypeChanged(E3AlarmType value)
        {
            // Unlike error types, alarm types are written without any list check.
            E3InjectionProcessor.AlarmType = value;
        }
    }
}
