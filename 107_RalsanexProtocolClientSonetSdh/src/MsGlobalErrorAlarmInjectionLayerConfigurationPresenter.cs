#region Using Directives

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

#endregion

#region File Information

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    ///   Presenter performing logic of configuring MS Layer alarm and error injection for Global.
    /// </summary>
    public class MsGlobalErrorAlarmInjectionLayerConfigurationPresenter : GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        #region Public

        #region Contructors and Destructor

        /// <summary>
        ///   Initializes a new instance of the <see cref="MsGlobalErrorAlarmInjectionLayerConfigurationPresenter" /> class.
        /// </summary>
        /// <param name="view">
        ///   The view.
        /// </param>
        /// <param name="modelProvider">
        ///   The model provider.
        /// </param>
        /// <param name="modelDistributionManager"> The model distribution manager. </param>
        /// <param name="viewItemPresenterFactory"> The view item presenter factory. </param>
        /// <param name="layoutParam">The layoutParam.</param>
        public MsGlobalErrorAlarmInjectionLayerConfigurationPresenter(
            IGlobalErrorAlarmInjectionLayerConfigurationView view,
            IMsGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetSdhModeTxLayoutParam layoutParam)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received these arguments, so these guards only
            // protect the copies this class keeps for its own use.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            // The mode is read once here; the alarm and error lists built later use this value, so
            // a later change of mode is not reflected in this presenter.
            m_sonetSdhMode = layoutParam.SonetSdhModeTx;
        }

        #endregion

        #endregion

        #region Protected

        /// <summary>
        ///   This is an abstract method that must be overriden providing sub-class specific implementation of
        ///   registering view item presenters.
        /// </summary>
        protected sealed override void OnBaseRegisterViewItemPresenter()
        {
            // Alarm Type list
            m_alarmTypeViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    View.AlarmDefectViewItem, new ValidListReferenceSdhMsLayerAlarmType(m_sonetSdhMode).ReferenceList, OnAlarmTypeChanged);
            // Both list presenters link the same defect label, so its state follows whichever
            // defect list is in use.
            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Error Type list
            m_errorTypeViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    View.ErrorDefectViewItem, new ValidListReferenceSdhMsLayerErrorType(m_sonetSdhMode).ReferenceList, OnErrorTypeChanged);
            m_errorTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Registration comes after both presenters exist and are linked, so the base class
            // only ever sees fully configured presenters.
            RegisterViewItemPresenter(m_alarmTypeViewItemPresenter);
            RegisterViewItemPresenter(m_errorTypeViewItemPresenter);
        }

        /// <summary>
        ///   This is an abstract method that must be overriden providing sub-class specific implementation of 
        ///   connecting Models to and or from the View. This method is called when injection layer is enabled.
        /// </summary>
        protected sealed override void OnBaseConnectModels()
        {
            // The processor must be set before the distribution is added, because an Immediate
            // delivery can call back at once and the alarm and error handlers write through this
            // processor.
            MsInjectionProcessor = ModelProvider.MsInjectionOperation;

            // Immediate delivery hands each new MS injection descriptor straight to the handler
            // rather than batching it.
            ModelDistributionOrder.Add(
                Distribution.Of(
                    ModelProvider.MsInjectionID).At(DeliveryRate.Instant).To(
                        OnMsInjectionReceivedHandler));
        }

        /// <summary>
        ///   This is an abstract method that must be overriden providing sub-class specific implementation of 
        ///   disconnecting Models   from the View. This method is called when injection layer is disabled.
        /// </summary>
        protected sealed override void OnBaseDisconnectModels()
        {
        }

        /// <summary>
        /// This is an abstract method that must be overriden providing sub-class specific implementation of 
        /// retrieving the base injection processor
        /// </summary>
        /// <returns>base injection processor that has been retrieved</returns>
        protected override IDbBaseInjectionCtrl GetBaseInjectionProcessor()
        {
            // Returns null until OnBaseConnectModels has run.
            return MsInjectionProcessor;
        }

        /// <summary>
        ///    This is an abstract method that must be overriden providing sub-class specific implementation of 
        ///    updating the view item presenters based on the injection data that has been received
        /// </summary>
        /// <param name="data">injection data that has been received</param>
        protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
        {
            // Data of any other injection type is ignored, so this presenter reacts only to MS
            // descriptors.
            var msInjection = data as IDbMsInjection;
            if (msInjection != null)
            {
                // Only Readonly or Editable descriptors refresh the lists; in any other state the
                // previous lists and selections stay unchanged.
                if (msInjection.State == ObjectState.Readonly || msInjection.State == ObjectState.Editable)
                {
                    // Both valid lists are cached so OnErrorTypeChanged can check which of them
                    // accepts a chosen error type.
                    m_automatedErrorTypeDbData = msInjection.AutomatedErrorType;
                    m_manualErrorTypeDbData = msInjection.ManualErrorType;
                    m_alarmTypeViewItemPresenter.SetDbData(msInjection.AlarmType);
                    // The error list shows the manual error types; the automated list is only kept
                    // for validation.
                    m_errorTypeViewItemPresenter.SetDbData(msInjection.ManualErrorType);

                    // set the defect view items visiblity
                    if (GlobalInjectionType == GlobalInjectionType.Alarm)
                    {
                        // Only one defect list is hidden here; this method never makes either list
                        // visible again.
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

        #region Private

        #region Constants and Read-Only

        /// <summary>
        /// These presenters stay null until OnBaseRegisterViewItemPresenter runs, and
        /// OnUpdateAlarmErrorTypeList dereferences them.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SdhMsLayerAlarmType> m_alarmTypeViewItemPresenter = null;
        private IDbDataValidListViewItemPresenter<SdhMsLayerErrorType> m_errorTypeViewItemPresenter = null;

        #endregion

        #region Fields and Properties

        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IMsGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }

        private IDbMsInjectionCtrl MsInjectionProcessor { get; set; }

        private IDbDataValidList<SdhMsLayerErrorType> m_automatedErrorTypeDbData = null;

        private IDbDataValidList<SdhMsLayerErrorType> m_manualErrorTypeDbData = null;

        /// <summary>
        /// Other is used only if no mode is assigned; the constructor always overwrites it.
        /// </summary>
        private readonly SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        #endregion

        #region Event Handlers

        /// <summary>
        ///   Called when gloabl injection MS layer injection descriptor received.
        /// </summary>
        /// <param name="id">
        ///   The ID.
        /// </param>
        /// <param name="data">
        ///   The data.
        /// </param>
        private void OnMsInjectionReceivedHandler(IModelID id, IDbObject data)
        {
            var msInjection = data as IDbMsInjection;
            if (msInjection != null)
            {
                UpdateBaseInjectionContent(msInjection);
            }
        }

        /// <summary>
        ///   Called when error type changed.
        /// </summary>
        /// <param name="value"> The value. </param>
        private void OnErrorTypeChanged(SdhMsLayerErrorType value)
        {
            // A single selection may update the automated type, the manual type, both, or neither,
            // depending on which valid lists contain it; until a descriptor has arrived both
            // caches are null and nothing is written.
            if ((m_automatedErrorTypeDbData != null) && m_automatedErrorTypeDbData.AvailableList.Contains(value))
            {
                MsInjectionProcessor.AutomatedErrorType = value;
            }

            if ((m_manualErrorTypeDbData != null) && m_manualErrorTypeDbData.AvailableList.Contains(value))
            {
                MsInjectionProcessor.ManualErrorType = value;
            }
        }

        /// <summary>
        ///   Called when alarm type changed.
        /// </summary>
        /// <param name="value"> The value. </param>
        private void OnAlarmTypeChanged(SdhMsLayerAlarmType value)
        {
            // No validation is done here, since the alarm list only offers values from its
            // reference list.
            MsInjectionProcessor.AlarmType = value;
        }

        #endregion

        #endregion
    }
}
