/*
 * Presents the global test setup page: it builds view item presenters for bit-error and SDT
 * verdicts and thresholds, SDT layer, trigger and timing, the test timer, background traffic,
 * SONET/SDH extras and a restore-defaults button, then keeps them in step with database models in
 * both directions. Model data reaches the view through the ...ReceivedHandler methods, which call
 * SetDbData on the matching presenter. User edits go back to the models through the On...Changed
 * callbacks handed to the factory when each presenter is created. m_layoutParam is the shared
 * switch: its SONET/SDH mode, HO and LO types and DSn/PDH mapping decide which presenters are
 * created, registered, labelled and fed, and its IsDualRx flag makes several callbacks write the
 * same value to a second set of models. Handlers and callbacks dereference the presenter fields,
 * so OnRegisterViewItemPresenter must have created them first.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class GlobalSetupPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// View whose items back every presenter; a few labels, texts and visibilities are also set
        /// on it directly.
        /// </summary>
        private readonly IGlobalSetupView m_view;
        /// <summary>
        /// Supplies both the model IDs subscribed to in OnApplicationConnectModels and the live
        /// model objects that the view callbacks write into.
        /// </summary>
        private readonly IGlobalSetupModelProvider m_modelProvider;

        /// <summary>
        /// Bit-error verdict and BER threshold; the threshold presenter is built with
        /// ThresholdUnit.Rate, and its current unit is read back in OnBerThresholdSelectionChanged.
        /// </summary>
        private IDbDataValidListViewItemPresenter<BitErrorPassFailVerdict> m_bitErrorPassFailVerdict;
        private IDbDataThresholdViewItemPresenter m_bitErrorBerThreshold;

        /// <summary>
        /// Layer, trigger and no-defect time write into PatternSdtConfiguration, disruption
        /// monitoring into PatternSdtInjection, the verdict into TelecomPassFailVerdictSettings and
        /// the threshold into PatternSdtThresholdInjection.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SdtLayerType> m_sdtLayer;
        private IDbDataValidListViewItemPresenter<SdtTriggerType> m_sdtTrigger;
        private IDbDataDoubleTextViewItemPresenter m_sdtNoDefectTime;
        private IDbDataBoolBooleanViewItemPresenter m_sdtDisruptionMonitoring;
        private IDbDataValidListViewItemPresenter<SdtPassFailVerdict> m_sdtPassFailVerdict;
        private IDbDataThresholdViewItemPresenter m_sdtThreshold;

        /// <summary>
        /// Created only when the layout has the matching path: STS needs a mode other than Other
        /// plus an HO type, VT needs a mode other than Other plus an LO type, DSn/PDH needs a
        /// mapping other than None. Otherwise they stay null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SdhBackgroundTraffic> m_bgtStsPath;
        private IDbDataValidListViewItemPresenter<SdhBackgroundTraffic> m_bgtVtPath;
        private IDbDataValidListViewItemPresenter<DsnPdhBackgroundTraffic> m_bgtDsnPdh;

        /// <summary>
        /// Created only outside SonetSdhMode.Other, the same condition under which the models they
        /// write to are subscribed.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SyncStatusMessage> m_otherSyncStatusMessage;
        private IDbDataValidListViewItemPresenter<Stm64ReiComputationMethod> m_otherReilCompMethod;
        private IDbDataBoolBooleanViewItemPresenter m_otherOverwriteSts1FixedStuffColumns;

        /// <summary>
        /// A preset list plus a free-entry duration in seconds; both write to the one TestTimer
        /// model.
        /// </summary>
        private IDbDataValidListViewItemPresenter<TestTimerDurationPreset> m_testTimerSelection;
        private IDbDataTimeSpanUintTextViewItemPresenter m_testTimerTimeEntry;

        /// <summary>
        /// Its text carries the test application name, and it is disabled while a test is running.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_restoreDefaultsButton;

        /// <summary>
        /// Read for every decision about which items exist; as a readonly field it keeps the same
        /// object for the presenter's lifetime.
        /// </summary>
        private readonly IGlobalPageLayoutParam m_layoutParam;

        /// <summary>
        /// Used only to queue the template reset after a confirmed restore.
        /// </summary>
        private IInvokable m_invoker;
        /// <summary>
        /// Null until the scenario manager selection info arrives; feeds both the button text and
        /// the restore confirmation message.
        /// </summary>
        private string m_testApplicationName;

        /// <summary>
        /// Only stores collaborators; no presenter exists until OnRegisterViewItemPresenter runs.
        /// </summary>
        public GlobalSetupPresenter(IGlobalSetupView view, IGlobalSetupModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager
            , IViewItemPresenterFactory viewItemPresenterFactory, IInvokable invoker, IGlobalPageLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_invoker = invoker;
        }

        /// <summary>
        /// Creates each presenter from its view item, its allowed values or input managers and the
        /// callback that writes edits back, then registers it. Creation and registration use the
        /// same layout conditions, so a conditional presenter is never registered as null. Adding a
        /// conditional item means guarding it identically in both regions, and in the model handler
        /// that feeds it.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            #region View Item Creation

            m_bitErrorPassFailVerdict = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<BitErrorPassFailVerdict>(m_view.BitErrorVerdictViewItem
                , new ValidListReferenceBitErrorPassFailVerdict().ReferenceList, OnBitErrorVerdictSelectionChanged);
            // The caption label is linked through LinkStateDependantViewItem. The trigger,
            // disruption monitoring, timer entry and STS-1 stuff-column items get no linked label
            // here.
            m_bitErrorPassFailVerdict.LinkStateDependantViewItem(m_view.LblBitErrorVerdictViewItem);

            // Integer and float input manager creators are both supplied; the SDT threshold below
            // is built the same way but with ThresholdUnit.Millisecond.
            m_bitErrorBerThreshold = this.ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(m_view.BitErrorBerThresholdViewItem, this.ViewItemPresenterFactory.DataStateManagementHelper
                                        , this.ViewItemPresenterFactory.UserBlocker, ThresholdUnit.Rate, OnBerThresholdSelectionChanged, LanguageResources.BERThreshold
                                        , InputManagerCreatorHelper.CreateIntTextInputManager, InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_bitErrorBerThreshold.LinkStateDependantViewItem(m_view.LblBitErrorBerThresholdViewItem);

            m_sdtLayer = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdtLayerType>(m_view.SdtLayerViewItem
                , new ValidListReferenceSdtLayerType().ReferenceList, OnSdtLayerSelectionChanged);
            m_sdtLayer.LinkStateDependantViewItem(m_view.LblSdtLayerViewItem);

            m_sdtTrigger = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdtTriggerType>(m_view.SdtDefectViewItem
                , new ValidListReferenceSdtTriggerType().ReferenceList, OnSdtTriggerSelectionChanged);

            // The no-defect time is edited as a double through a three-decimal float mask, while
            // the model is written with Convert.ToUInt32 in OnSdtNoDefectTimeSelectionChanged and
            // read back into doubles in PatternSdtConfigurationReceivedHandler.
            m_sdtNoDefectTime = this.ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.SdtNoDefectTimeViewItem, OnSdtNoDefectTimeSelectionChanged
                , new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal, 0.001), LanguageResources.NoDefectTimeMs, InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_sdtNoDefectTime.LinkStateDependantViewItem(m_view.LblSdtNoDefectTimeViewItem);

            m_sdtDisruptionMonitoring = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.SdtDisruptionMonitoringViewItem
                , OnDisruptionMonitoringSelectionChanged);

            m_sdtPassFailVerdict = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdtPassFailVerdict>(m_view.SdtVerdictViewItem
                , new ValidListReferenceSdtPassFailVerdict().ReferenceList, OnSdtVerdictSelectionChanged);
            m_sdtPassFailVerdict.LinkStateDependantViewItem(m_view.LblSdtVerdictViewItem);

            m_sdtThreshold = this.ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(m_view.SdtThresholdViewItem, this.ViewItemPresenterFactory.DataStateManagementHelper
                                        , this.ViewItemPresenterFactory.UserBlocker, ThresholdUnit.Millisecond, OnSdtThresholdSelectionChanged, LanguageResources.SdtThresholdMs, InputManagerCreatorHelper.CreateIntTextInputManager, InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_sdtThreshold.LinkStateDependantViewItem(m_view.LblSdtThresholdViewItem);

            m_testTimerSelection = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TestTimerDurationPreset>(m_view.TestTimerSelectionViewItem, new ValidListReferenceTestTimerDuration(true).ReferenceList, OnTestTimerSelectionChanged);
            m_testTimerSelection.LinkStateDependantViewItem(m_view.LblTestTimerSelectionViewItem);

            // Values travel as a uint count of seconds and are shown as hours, minutes and
            // seconds; for example, 3725 shows as 1 h, 2 min, 5 s.
            m_testTimerTimeEntry = this.ViewItemPresenterFactory.CreateDbDataTimeSpanUintTextViewItemPresenter(m_view.TestTimerTimeEntryViewItem
                , OnTestTimerTimeEntryChanged, new ValueTranslatorUintForTimeSpan(TimeDurationFormat.HoursMinutesSeconds), LanguageResources.EnterUserDefinedDuration, TimeFormatType.HourlMinSec, InputManagerCreatorHelper.CreateTimeSpanUintTextInputManager);

            m_restoreDefaultsButton = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.RestoreDefaultsViewItem, OnRestoreDefaultsClicked);
            m_restoreDefaultsButton.LinkStateDependantViewItem(m_view.RestoreDefaultsViewItem);

            // SONET/SDH items exist only when the transmit mode is not Other; within that, STS and
            // VT traffic also need an HO or LO type respectively.
            if (m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other)
            {
                if(m_layoutParam.HoTypeTx != HoType.None)
                {
                    m_bgtStsPath = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhBackgroundTraffic>(m_view.BackgroundTrafficStsPathViewItem
                        , new ValidListReferenceSdhBackgroundTraffic().ReferenceList, OnStsPathSelectionChanged);
                    m_bgtStsPath.LinkStateDependantViewItem(m_view.LblBackgroundTrafficStsPathViewItem);
                }

                if(m_layoutParam.LoTypeTx != LoType.None)
                {
                    m_bgtVtPath = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdhBackgroundTraffic>(m_view.BackgroundTrafficVtPathViewItem
                        , new ValidListReferenceSdhBackgroundTraffic().ReferenceList, OnVtPathSelectionChanged);
                    m_bgtVtPath.LinkStateDependantViewItem(m_view.LblBackgroundTrafficVtPathViewItem);
                }
                

                // The allowed sync status messages are built from the transmit mode.
                m_otherSyncStatusMessage = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SyncStatusMessage>(m_view.OtherSyncStatusMessageViewItem
                    , new ValidListReferenceSyncStatusMessage(m_layoutParam.SonetSdhModeTx).ReferenceList, OnSyncStatusMessageSelectionChanged);
                m_otherSyncStatusMessage.LinkStateDependantViewItem(m_view.LblOtherSyncStatusMessageViewItem);

                m_otherReilCompMethod = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Stm64ReiComputationMethod>(m_view.OtherReilCompMethodViewItem
                    , new ValidListReferenceStm64ReiComputationMethod().ReferenceList, OnReilComputationMethodSelectionChanged);
                m_otherReilCompMethod.LinkStateDependantViewItem(m_view.LblOtherReilCompMethodViewItem);

                m_otherOverwriteSts1FixedStuffColumns = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.OtherOverwriteSts1FixedStuffColumnsViewItem
                    , OnOverwriteSts1FixedStuffColumnsSelectionChanged);
            }
            // Independent of the SONET/SDH block, so a DSn/PDH mapping adds its traffic item even
            // in Other mode.
            if (m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.None)
            {
                m_bgtDsnPdh = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<DsnPdhBackgroundTraffic>(m_view.BackgroundTrafficDsnPdhViewItem
                    , new ValidListReferencePdhBackgroundTraffic().ReferenceList, OnDsnPdhSelectionChanged);
                m_bgtDsnPdh.LinkStateDependantViewItem(m_view.LblBackgroundTrafficDsnPdhViewItem);
            }

            #endregion

            #region RegisterViewItemPresenter
            // Unconditional presenters come first; the rest are registered under exactly the
            // conditions used to create them above.
            RegisterViewItemPresenter(m_bitErrorPassFailVerdict);
            RegisterViewItemPresenter(m_bitErrorBerThreshold);
            RegisterViewItemPresenter(m_sdtLayer);
            RegisterViewItemPresenter(m_sdtTrigger);
            RegisterViewItemPresenter(m_sdtNoDefectTime);
            RegisterViewItemPresenter(m_sdtDisruptionMonitoring);
            RegisterViewItemPresenter(m_sdtPassFailVerdict);
            RegisterViewItemPresenter(m_sdtThreshold);
            RegisterViewItemPresenter(m_testTimerSelection);
            RegisterViewItemPresenter(m_testTimerTimeEntry);
            RegisterViewItemPresenter(m_restoreDefaultsButton);
            if(m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other)
            {
                if (m_layoutParam.HoTypeTx != HoType.None)
                    RegisterViewItemPresenter(m_bgtStsPath);
                if (m_layoutParam.LoTypeTx != LoType.None)
                    RegisterViewItemPresenter(m_bgtVtPath);
                RegisterViewItemPresenter(m_otherSyncStatusMessage);
                RegisterViewItemPresenter(m_otherReilCompMethod);
                RegisterViewItemPresenter(m_otherOverwriteSts1FixedStuffColumns);
            }
            if (m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.None)
                RegisterViewItemPresenter(m_bgtDsnPdh);
            #endregion
        }


        /// <summary>
        /// Shows or hides view sections from three layout flags, then sets the path and DSn/PDH
        /// caption texts. In Other mode neither path label is changed here.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            m_view.UpdateViewMode(m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other, m_layoutParam.LoTypeTx != LoType.None, m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.None);

            // SONET names the two paths STS and VT; SDH names them AU and TU.
            if(m_layoutParam.SonetSdhModeTx == SonetSdhMode.Sonet)
            {
                m_view.LblBackgroundTrafficStsPathViewItem.Text = LanguageResources.StsPath;
                m_view.LblBackgroundTrafficVtPathViewItem.Text = LanguageResources.VtPath;
            }
            else if(m_layoutParam.SonetSdhModeTx == SonetSdhMode.Sdh)
            {
                m_view.LblBackgroundTrafficStsPathViewItem.Text = LanguageResources.AuPath;
                m_view.LblBackgroundTrafficVtPathViewItem.Text = LanguageResources.TuPath;
            }

            // Ds3E1 is excluded from the DSn test here and handled separately, so it
            // gets the combined DSn/PDH label. Any mapping that is neither DSn nor PDH falls
            // through to an empty label.
            if(DsnPdhUtil.IsDsn(m_layoutParam.DsnPdhMappingTx) && m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.Ds3E1)
            {
                m_view.LblBackgroundTrafficDsnPdhViewItem.Text = LanguageResources.DSn;
            }
            else if(DsnPdhUtil.IsPdh(m_layoutParam.DsnPdhMappingTx))
            {
                m_view.LblBackgroundTrafficDsnPdhViewItem.Text = LanguageResources.PDH;
            }
            else if(m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1)
            {
                m_view.LblBackgroundTrafficDsnPdhViewItem.Text = LanguageResources.DSN_PDH;
            }
            else
            {
                m_view.LblBackgroundTrafficDsnPdhViewItem.Text = string.Empty;
            }
        }

        /// <summary>
        /// Subscribes each model ID to its handler with instant delivery. The first nine
        /// subscriptions are unconditional. SONET/SDH preferences and MsOhInjection are added only
        /// outside Other mode, and DSn/PDH preferences only with a mapping, matching which
        /// presenters exist for those handlers to feed.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Only the first receiver's model IDs are subscribed. With IsDualRx, the view
            // therefore shows the first set's values, while the callbacks write both sets.
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtThresholdInjectionID).To(PatternSdtThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtConfigurationID).To(PatternSdtConfigurationReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtInjectionID).To(PatternSdtInjectionReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TelecomPassFailVerdictSettingsID).To(TelecomPassFailVerdictSettingsReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternThresholdInjectionID).To(PatternThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestTimerID).To(TestTimerReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ScenarioManagerSelectionUnitInfoID).To(ScenarioManagerSelectionUnitInfoReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestActivationID).To(TestActivationReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestPortalID).To(TestPortalReceivedHandler).At(DeliveryRate.Instant));

            if(m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.SonetSdhTestPreferencesID).To(SonetSdhTestPreferencesReceivedHandler).At(DeliveryRate.Instant));
                this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.MsOhInjectionID).To(MsOhInjectionReceivedHandler).At(DeliveryRate.Instant));
            }

            if (m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.None)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTestPreferencesID).To(DsnPdhTestPreferencesTxReceivedHandler).At(DeliveryRate.Instant));
            }
        }

        /// <summary>
        /// Releases presenter references when the view disconnects. After this runs, code that
        /// reaches a cleared field would dereference null.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            m_sdtThreshold = null;
            m_sdtNoDefectTime = null;
            m_otherReilCompMethod = null;
            m_otherOverwriteSts1FixedStuffColumns = null;

            m_bitErrorPassFailVerdict = null;
            m_sdtPassFailVerdict = null;
            m_otherSyncStatusMessage = null;

            m_sdtLayer = null;
            m_sdtTrigger = null;

            m_bgtStsPath = null;
            m_bgtVtPath = null;

            m_bitErrorBerThreshold = null;

            m_sdtDisruptionMonitoring = null;
        }

        #region IView Events

        /// <summary>
        /// Writes the switch to the SDT injection model and, when the layout is dual Rx, writes the
        /// same value to the second model. The other SDT callbacks follow the same pattern.
        /// </summary>
        private void OnDisruptionMonitoringSelectionChanged(bool args)
        {
            var sdtRxCtrl = m_modelProvider.PatternSdtInjection;
            sdtRxCtrl.MeasurementStatus = args;

            if(m_layoutParam.IsDualRx)
            {
                m_modelProvider.PatternSdtInjection2.MeasurementStatus = args;
            }
        }

        /// <summary>
        /// The unit is set to milliseconds before the value is written, and the value is taken from
        /// the container's millisecond entry, so unit and value agree whatever unit was active
        /// before. The second model gets the identical pair when the layout is dual Rx.
        /// </summary>
        private void OnSdtThresholdSelectionChanged(IThresholdContainer args)
        {
            m_modelProvider.PatternSdtThresholdInjection.SetActiveThresholdUnit(SdtThreshold.Sdt, ThresholdUnit.Millisecond);
            m_modelProvider.PatternSdtThresholdInjection.SetThresholdValueOnActiveUnit(SdtThreshold.Sdt, args.Units[ThresholdUnit.Millisecond].Value);

            if(m_layoutParam.IsDualRx)
            {
                m_modelProvider.PatternSdtThresholdInjection2.SetActiveThresholdUnit(SdtThreshold.Sdt, ThresholdUnit.Millisecond);
                m_modelProvider.PatternSdtThresholdInjection2.SetThresholdValueOnActiveUnit(SdtThreshold.Sdt, args.Units[ThresholdUnit.Millisecond].Value);
            }
        }

        private void OnTestTimerSelectionChanged(TestTimerDurationPreset args)
        {
            m_modelProvider.TestTimer.DurationPreset = args;
        }

        /// <summary>
        /// The value is a count of seconds, as set up by ValueTranslatorUintForTimeSpan in
        /// OnRegisterViewItemPresenter.
        /// </summary>
        private void OnTestTimerTimeEntryChanged(uint args)
        {
            m_modelProvider.TestTimer.UserDefinedDelayedStopDurationInSeconds = args;
        }

        /// <summary>
        /// Asks for confirmation with the test application name filled in; string.Format inserts an
        /// empty string if the name has not arrived yet. On Yes, client unit settings for the
        /// layout's organization ID are restored at once, and the template reset is handed to
        /// m_invoker.BeginInvoke instead of being called inline. On No, nothing changes.
        /// </summary>
        private void OnRestoreDefaultsClicked()
        {
            DialogResult r;
            r = MessageBox.ShowWithKeypadNavigation(string.Format(LanguageResources.RestoreDefaultConfirmationMessage, m_testApplicationName)
                , LanguageResources.RestoreDefaultConfirmationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (r == DialogResult.Yes)
            {
                this.m_modelProvider.RestoreDefaultOperation.RestoreClientUnitSettings(m_layoutParam.ScenarioManagerOrganizationID);
                this.m_invoker.BeginInvoke((MethodInvoker)(() =>
                                                            {
                                                                this.m_modelProvider.TestPortalSetup.ResetCurrentTestTemplateToFactoryDefault();
                                                            }));
            }
        }

        private void OnReilComputationMethodSelectionChanged(Stm64ReiComputationMethod args)
        {
            var sonetSdhCtrl = m_modelProvider.SonetSdhTestPreferences;
            sonetSdhCtrl.Stm64ReiComputationMethod = args;
        }

        /// <summary>
        /// Reached only when m_bgtStsPath was created; the VT callback below writes
        /// LopBackgroundTraffic in the same way.
        /// </summary>
        private void OnStsPathSelectionChanged(SdhBackgroundTraffic args)
        {
            var sonetSdhCtrl = m_modelProvider.SonetSdhTestPreferences;
            sonetSdhCtrl.HopBackgroundTraffic = args;
        }

        private void OnVtPathSelectionChanged(SdhBackgroundTraffic args)
        {
            var sonetSdhCtrl = m_modelProvider.SonetSdhTestPreferences;
            sonetSdhCtrl.LopBackgroundTraffic = args;
        }

        /// <summary>
        /// Reached only when a DSn/PDH mapping exists, since m_bgtDsnPdh is created only then.
        /// </summary>
        private void OnDsnPdhSelectionChanged(DsnPdhBackgroundTraffic args)
        {
            var sonetSdhCtrl = m_modelProvider.DsnPdhTestPreferences;
            sonetSdhCtrl.DsnPdhBackgroundTraffic = args;
        }

        /// <summary>
        /// Goes to the MsOhInjection model, not to SonetSdhTestPreferences like the other SONET/SDH
        /// settings.
        /// </summary>
        private void OnSyncStatusMessageSelectionChanged(SyncStatusMessage args)
        {
            var msOhInjectionCtrl = m_modelProvider.MsOhInjection;
            msOhInjectionCtrl.SyncStatusMessage = args;
        }

        /// <summary>
        /// Mirrored to PatternSdtConfiguration2 when the layout is dual Rx; the trigger callback
        /// below does the same.
        /// </summary>
        private void OnSdtLayerSelectionChanged(SdtLayerType args)
        { 
            var sdtConfigRxCtrl = m_modelProvider.PatternSdtConfiguration;
            sdtConfigRxCtrl.Layer = args;

            if (m_layoutParam.IsDualRx)
            {
                m_modelProvider.PatternSdtConfiguration2.Layer = args;
            }
        }

        private void OnSdtTriggerSelectionChanged(SdtTriggerType args)
        {
            var sdtConfigRxCtrl = m_modelProvider.PatternSdtConfiguration;
            sdtConfigRxCtrl.Trigger = args;

            if (m_layoutParam.IsDualRx)
            {
                m_modelProvider.PatternSdtConfiguration2.Trigger = args;
            }
        }

        private void OnOverwriteSts1FixedStuffColumnsSelectionChanged(bool args)
        {
            var sonetSdhCtrl = m_modelProvider.SonetSdhTestPreferences;
            sonetSdhCtrl.Sts1StuffColumnBulkOverwrite = args;
        }

        /// <summary>
        /// Convert.ToUInt32 rounds to the nearest whole number, with halves going to the even
        /// neighbour (2.5 gives 2, 3.5 gives 4), and throws OverflowException for negative or too
        /// large values. An entry of 12.345 is therefore stored as 12.
        /// </summary>
        private void OnSdtNoDefectTimeSelectionChanged(double args)
        {
            var sdtConfigRxCtrl = m_modelProvider.PatternSdtConfiguration;
            sdtConfigRxCtrl.NoDefectTime = Convert.ToUInt32(args);

            if (m_layoutParam.IsDualRx)
            {
                m_modelProvider.PatternSdtConfiguration2.NoDefectTime = Convert.ToUInt32(args);
            }
        }

        /// <summary>
        /// Both verdicts share the TelecomPassFailVerdictSettings model and are refreshed together
        /// by its single handler.
        /// </summary>
        private void OnBitErrorVerdictSelectionChanged(BitErrorPassFailVerdict args)
        {
            var telecomPassFailVerdictSettingsCtrl = m_modelProvider.TelecomPassFailVerdictSettings;
            telecomPassFailVerdictSettingsCtrl.BitErrorPassFailVerdict = args;
        }

        private void OnSdtVerdictSelectionChanged(SdtPassFailVerdict args)
        {
            var telecomPassFailVerdictSettingsCtrl = m_modelProvider.TelecomPassFailVerdictSettings;
            telecomPassFailVerdictSettingsCtrl.SdtPassFailVerdict = args;
        }

        /// <summary>
        /// Unlike the SDT threshold callback, this one leaves the model's active unit as it is. It
        /// reads the container entry for the presenter's current ThresholdUnit and writes it on the
        /// active unit of each model.
        /// </summary>
        private void OnBerThresholdSelectionChanged(IThresholdContainer args)
        {
            var patternThreshInjCtrl = m_modelProvider.PatternThresholdInjection;

            patternThreshInjCtrl.SetThresholdValueOnActiveUnit(PatternThreshold.Bit, args.Units[m_bitErrorBerThreshold.ThresholdUnit].Value);
            if(m_layoutParam.IsDualRx)        
            {
                m_modelProvider.PatternThresholdInjection2.SetThresholdValueOnActiveUnit(PatternThreshold.Bit, args.Units[m_bitErrorBerThreshold.ThresholdUnit].Value);
            }  
        }
        #endregion

        #region Model Events

        /// <summary>
        /// Most model handlers below cast the delivered object and do nothing when the cast fails;
        /// TestActivationReceivedHandler throws instead.
        /// </summary>
        private void MsOhInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var msOhInjCtrl = dataModel as IDbMsOhInjection;

            if (msOhInjCtrl != null)
            {
                m_otherSyncStatusMessage.SetDbData(msOhInjCtrl.SyncStatusMessage);
            }
        }

        /// <summary>
        /// Caches the name for the confirmation dialog and writes it into the button text.
        /// </summary>
        private void ScenarioManagerSelectionUnitInfoReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var selUnitInfo = dataModel as IDbScenarioManagerSelectionUnitInfo;

            if (selUnitInfo != null)
            {
                m_testApplicationName = selUnitInfo.Name.Value;

                string txt = string.Format(LanguageResources.RestoreTestAppDefaults, m_testApplicationName);

                this.m_view.RestoreDefaultsViewItem.SetButtonText(txt);
            }
        }

        /// <summary>
        /// Of the threshold collection, only the bit entry is shown on this page.
        /// </summary>
        private void PatternThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var patternThreshInjCtrl = dataModel as IDbPatternThresholdInjection;
            if (patternThreshInjCtrl != null)
            {
                m_bitErrorBerThreshold.SetDbData(patternThreshInjCtrl.Thresholds[PatternThreshold.Bit]);
            }
        }

        /// <summary>
        /// Both timer fields come from one model, so the preset and the free entry refresh
        /// together.
        /// </summary>
        private void TestTimerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var testTimerCtrl = dataModel as IDbTestTimer;

            if (testTimerCtrl != null)
            {
                m_testTimerSelection.SetDbData(testTimerCtrl.DurationPreset);
                m_testTimerTimeEntry.SetDbData(testTimerCtrl.UserDefinedDelayedStopDurationInSeconds);
            }
        }

        private void PatternSdtThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sdtThrsInjCtrl = dataModel as IDbSdtThresholdInjection;

            if (sdtThrsInjCtrl != null)
            {
                m_sdtThreshold.SetDbData(sdtThrsInjCtrl.Thresholds[SdtThreshold.Sdt]);
            }
        }

        /// <summary>
        /// Copies state, range and value of the no-defect time into a double range for the
        /// double-based presenter; a model value of 5 with range 0 to 100 arrives as 5.0 within 0.0
        /// to 100.0.
        /// </summary>
        private void PatternSdtConfigurationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sdtConfigRxCtrl = dataModel as IDbSdtConfigurationRx;

            if (sdtConfigRxCtrl != null)
            {
                DbDataValidRange<double> state = new DbDataValidRange<double>()
                {
                    State = sdtConfigRxCtrl.NoDefectTime.State,
                    Max = (double)sdtConfigRxCtrl.NoDefectTime.Max,
                    Min = (double)sdtConfigRxCtrl.NoDefectTime.Min,
                    Value = (double)sdtConfigRxCtrl.NoDefectTime.Value
                };
                m_sdtNoDefectTime.SetDbData(state);

                m_sdtLayer.SetDbData(sdtConfigRxCtrl.Layer);
                m_sdtTrigger.SetDbData(sdtConfigRxCtrl.Trigger);
            }
        }

        private void PatternSdtInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var patternSdtInjCtrl = dataModel as IDbSdtInjectionRx;

            if (patternSdtInjCtrl != null)
            {
                m_sdtDisruptionMonitoring.SetDbData(patternSdtInjCtrl.MeasurementStatus);
            }
        }

        /// <summary>
        /// Branches on the same HO and LO conditions that decided whether m_bgtStsPath and
        /// m_bgtVtPath were created. When a path type is None, its label and item are hidden and
        /// the null presenter is never touched.
        /// </summary>
        private void SonetSdhTestPreferencesReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var sonetSdhTestPersistentSettings = dataModel as IDbSonetSdhPersistentSettings;

            if (sonetSdhTestPersistentSettings != null)
            {
                if(m_layoutParam.HoTypeTx == HoType.None)
                {
                    m_view.LblBackgroundTrafficStsPathViewItem.Visible = false;
                    m_view.BackgroundTrafficStsPathViewItem.Visible = false;
                }
                else
                {
                    m_bgtStsPath.SetDbData(sonetSdhTestPersistentSettings.HopBackgroundTraffic);
                }

                if(m_layoutParam.LoTypeTx == LoType.None)
                {
                    m_view.LblBackgroundTrafficVtPathViewItem.Visible = false;
                    m_view.BackgroundTrafficVtPathViewItem.Visible = false;
                }
                else
                {
                    m_bgtVtPath.SetDbData(sonetSdhTestPersistentSettings.LopBackgroundTraffic);
                }
                
                // These two presenters always exist when this handler is subscribed, because both
                // depend only on the mode not being Other.
                m_otherReilCompMethod.SetDbData(sonetSdhTestPersistentSettings.Stm64ReiComputationMethod);
                m_otherOverwriteSts1FixedStuffColumns.SetDbData(sonetSdhTestPersistentSettings.Sts1StuffColumnBulkOverwrite);
            }
        }

        private void TelecomPassFailVerdictSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {           
            IDbTelecomPassFailVerdictSettings modelTelecomPassFailVerdict = dataModel as IDbTelecomPassFailVerdictSettings;
            if (modelTelecomPassFailVerdict != null)
            {
                m_bitErrorPassFailVerdict.SetDbData(modelTelecomPassFailVerdict.BitErrorPassFailVerdict);
                m_sdtPassFailVerdict.SetDbData(modelTelecomPassFailVerdict.SdtPassFailVerdict);
            }
        }

        /// <summary>
        /// Binds the restore button to the test portal's reset-to-factory-default operation.
        /// </summary>
        private void TestPortalReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var testPortalCtrl = dataModel as IDbTestPortal;
            m_restoreDefaultsButton.SetDbData(testPortalCtrl.ResetCurrentTestTemplateToFactoryDefaultOperation);
        }

        private void DsnPdhTestPreferencesTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var dsnPdhTestPreferencesCtrl = dataModel as IDbDsnPdhPersistentSettings;

            if (dsnPdhTestPreferencesCtrl != null)
            {
                m_bgtDsnPdh.SetDbData(dsnPdhTestPreferencesCtrl.DsnPdhBackgroundTraffic);
            }
        }

        /// <summary>
        /// A running test disables restore defaults and a stopped one re-enables it; any object
        /// that is not ITestActivation raises ApplicationException.
        /// </summary>
        private void TestActivationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var testActCtrl = dataModel as ITestActivation;
            Guard.ThrowIfTrue(testActCtrl == null, new ApplicationException("DataModel should be of type ITestActivation"));

            this.m_view.RestoreDefaultsViewItem.Enabled = !testActCtrl.RunningStatus.Value;
        }
        #endregion
    }
}
