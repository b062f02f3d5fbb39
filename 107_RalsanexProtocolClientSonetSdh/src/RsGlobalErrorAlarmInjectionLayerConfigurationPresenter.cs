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
    ///   Presenter performing logic of configuring RS Layer alarm and error injection for Global.
    /// </summary>
    public class RsGlobalErrorAlarmInjectionLayerConfigurationPresenter:GlobalErrorAlarmInjectionLayerConfigurationPresenter
    {
        #region Public

        #region Contructors and Destructor

        /// <summary>
        ///   Initializes a new instance of the <see cref="RsGlobalErrorAlarmInjectionLayerConfigurationPresenter" /> class.
        /// </summary>
        /// <param name="view"> The view. </param>
        /// <param name="modelProvider"> The model provider. </param>
        /// <param name="modelDistributionManager"> The model distribution manager. </param>
        /// <param name="viewItemPresenterFactory"> The view item presenter factory. </param>
        /// <param name="layoutParam">The layoutParam.</param>
        public RsGlobalErrorAlarmInjectionLayerConfigurationPresenter(
            IGlobalErrorAlarmInjectionLayerConfigurationView view,
            IRsGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,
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
                    View.AlarmDefectViewItem, new ValidListReferenceSdhRsLayerAlarmType(m_sonetSdhMode).ReferenceList, OnAlarmTypeChanged);
            // Both list presenters link the same defect label, so its state follows whichever
            // defect list is in use.
            m_alarmTypeViewItemPresenter.LinkStateDependantViewItem(View.DefectLabelViewItem);

            // Error Type list
            m_errorTypeViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    View.ErrorDefectViewItem, new ValidListReferenceSdhRsLayerErrorType(m_sonetSdhMode).ReferenceList, OnErrorTypeChanged);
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
            RsInjectionProcessor = ModelProvider.RsInjectionOperation;

            ModelDistributionOrder.Add(
                Distribution.Of(
                    ModelProvider.RsInjectionID).At(DeliveryRate.Instant).To(
                        OnRsInjectionReceivedHandler));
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
            return RsInjectionProcessor;
        }

        /// <summary>
        ///    This is an abstract method that must be overriden providing sub-class specific implementation of 
        ///    updating the view item presenters based on the injection data that has been received
        /// </summary>
        /// <param name="data">injection data that has been received</param>
        protected sealed override void OnUpdateAlarmErrorTypeList(IDbBaseInjection data)
        {
            // Data of any other injection type is ignored, so this presenter reacts only to RS
            // descriptors.
            var rsInjection = data as IDbRsInjection;
            if (rsInjection != null)
            {
                // Only Readonly or Editable descriptors refresh the lists; in any other state the
                // previous lists and selections stay unchanged.
                if (rsInjection.State == ObjectState.Readonly || rsInjection.State == ObjectState.Editable)
                {
                    m_automatedErrorTypeDbData = rsInjection.AutomatedErrorType;
                    m_manualErrorTypeDbData = rsInjection.ManualErrorType;
                    m_alarmTypeViewItemPresenter.SetDbData(rsInjection.AlarmType);
                    // The error list shows the manual error types; the automated list is only kept
                    // for validation.
                    m_errorTypeViewItemPresenter.SetDbData(rsInjection.ManualErrorType);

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

        private IDbDataValidListViewItemPresenter<SdhRsLayerAlarmType> m_alarmTypeViewItemPresenter = null;
        private IDbDataValidListViewItemPresenter<SdhRsLayerErrorType> m_errorTypeViewItemPresenter = null;

        #endregion

        #region Fields and Properties

        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }
        private IRsGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }

        private IDbRsInjectionCtrl RsInjectionProcessor { get; set; }

        private IDbDataValidList<SdhRsLayerErrorType> m_automatedErrorTypeDbData = null;

        private IDbDataValidList<SdhRsLayerErrorType> m_manualErrorTypeDbData = null;

        private readonly SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        #endregion

        #region Event Handlers

        /// <summary>
        ///   Called when gloabl injection RS layer injection descriptor received.
        /// </summary>
        /// <param name="id">
        ///   The Id.
        /// </param>
        /// <param name="data">
        ///   The data.
        /// </param>
        private void OnRsInjectionReceivedHandler(IModelID id, IDbObject data)
        {
            var rsInjection = data as IDbRsInjection;
            if (rsInjection != null)
            {
                UpdateBaseInjectionContent(rsInjection);
            }
        }

        /// <summary>
        ///   Called when error type changed.
        /// </summary>
        /// <param name="value"> The value. </param>
        private void OnErrorTypeChanged(SdhRsLayerErrorType value)
        {
            // A single selection may update the automated type, the manual type, both, or neither,
            // depending on which valid lists contain it; until a descriptor has arrived both
            // caches are null and nothing is written.
            if ((m_automatedErrorTypeDbData != null) && m_automatedErrorTypeDbData.AvailableList.Contains(value))
            {
                RsInjectionProcessor.AutomatedErrorType = value;
            }

            if ((m_manualErrorTypeDbData != null) && m_manualErrorTypeDbData.AvailableList.Contains(value))
            {
                RsInjectionProcessor.ManualErrorType = value;
            }
        }

        /// <summary>
        ///   Called when alarm type changed.
        /// </summary>
        /// <param name="value"> The value. </param>
        private void OnAlarmTypeChanged(SdhRsLayerAlarmType value)
        {
            // No validation is done here, since the alarm list only offers values from its
            // reference list.
            RsInjectionProcessor.AlarmType = value;
        }

        #endregion

        #endregion
    }
}
