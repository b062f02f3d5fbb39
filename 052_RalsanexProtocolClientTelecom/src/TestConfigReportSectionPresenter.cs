/*
 * Connects the test configuration section of the report to database models: the bit error verdict
 * and BER threshold, the SDT trigger, no-defect time, verdict and threshold, and three SONET/SDH
 * bulk overwrite items. OnRegisterViewItemPresenter creates one view item presenter for each view
 * item. OnApplicationConnectModels subscribes one handler to each model ID from the model
 * provider. Each handler casts the received object and pushes its values into the matching
 * presenters through SetDbData. The transmit SonetSdhMode from the layout parameter gates the bulk
 * overwrite part in three places: registration, model distribution and view layout.
 * OnApplicationDisconnectView drops every presenter reference.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Kernos.Framework.Core;

    /// <summary>
    /// Presents the test configuration section of the report.
    /// </summary>
    public class TestConfigReportSectionPresenter : DbModelApplicationViewPresenter
    {
        #region Private Fields (controllers)

        /// <summary>
        /// Bit error group: the verdict is fed by the pass/fail verdict settings model, and the BER
        /// threshold by the pattern threshold injection model.
        /// </summary>
        private IDbDataValidListViewItemPresenter<BitErrorPassFailVerdict> m_bitErrorPassFailVerdictPresenter;
        private IDbDataThresholdViewItemPresenter m_bitErrorBerThresholdPresenter;

        /// <summary>
        /// SDT group: the trigger and no-defect time come from the SDT configuration model, the
        /// verdict from the verdict settings model, and the threshold from the SDT threshold
        /// injection model.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SdtTriggerType> m_sdtTriggerPresenter;
        private IDbDataUintTextViewItemPresenter m_sdtNoDefectTimePresenter;
        private IDbDataValidListViewItemPresenter<SdtPassFailVerdict> m_sdtPassFailVerdictPresenter;
        private IDbDataThresholdViewItemPresenter m_sdtThresholdPresenter;

        // Bulk overwrite
        private IDbDataValidListViewItemPresenter<Stm64ReiComputationMethod> m_otherReilCompMethodPresenter;
        /// <summary>
        /// These bulk overwrite presenters are always created, but they are registered and fed only
        /// when the transmit mode is not SonetSdhMode.Other.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_otherOverwriteSts1FixedStuffColumnsPresenter;
        private IDbDataValidListViewItemPresenter<SyncStatusMessage> m_otherSyncStatusMessagePresenter;
        #endregion

        #region Private Fields (members LayoutParam)

        /// <summary>
        /// Set once in the constructor. Its SonetSdhModeTx is read in registration, model
        /// connection and view connection, each with the same test against SonetSdhMode.Other, so
        /// those three steps stay in agreement.
        /// </summary>
        private readonly ITestConfigReportSectionLayoutParam m_layoutParam;

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed copies of the view and model provider; the same view object is also handed to the
        /// base presenter.
        /// </summary>
        private ITestConfigReportSectionView View { get; set; }
        private ITestConfigReportSectionModelProvider ModelProvider { get; set; }

        #endregion

        #region Ctor / Init

        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigReportSectionPresenter"/> class. 
        /// </summary>
        /// <param name="view">Represents the view to present.</param>
        /// <param name="modelProvider">provide the model for the report</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.  This distributes models to a presenter if the presenter supports a model.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory which will create presenters for the view items of the view under control.</param>
        public TestConfigReportSectionPresenter(
            ITestConfigReportSectionView view, ITestConfigReportSectionModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, ITestConfigReportSectionLayoutParam layoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only these three arguments are checked here, and the check runs after the base
            // constructor has already received the view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            this.View = view;
            this.ModelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        /// <summary>
        /// Registers the view item presenter of a application.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // A valid-list presenter limits the item to the entries of the given reference list.
            m_bitErrorPassFailVerdictPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter
                    <BitErrorPassFailVerdict>(View.BitErrorVerdictViewItem,
                        new ValidListReferenceBitErrorPassFailVerdict().ReferenceList);

            // The BER threshold is created with ThresholdUnit.Rate, while the SDT threshold below
            // uses ThresholdUnit.Millisecond, so the two differ only in unit and view item.
            m_bitErrorBerThresholdPresenter = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(
                View.BitErrorBerThresholdViewItem, 
                ViewItemPresenterFactory.DataStateManagementHelper,
                ViewItemPresenterFactory.UserBlocker, 
                Instrument.FrameworkTypes.Database.ThresholdUnit.Rate);

            m_sdtTriggerPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter
                    <SdtTriggerType>(View.MonitoredDefectViewItem,
                        new ValidListReferenceSdtTriggerType().ReferenceList);

            // The no-defect time is an unsigned value kept with the 0.001 factor of the Global
            // page's milliseconds, shown in milliseconds as that page shows it.
            m_sdtNoDefectTimePresenter =
                ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(
                    View.SdtNoDefectTimeViewItem, new ValueTranslatorDecimal(0.001m, 3));

            // The SDT verdict takes its choices from its own reference list, apart from the bit
            // error verdict list.
            m_sdtPassFailVerdictPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SdtPassFailVerdict>(
                    View.SdtVerdictViewItem, new ValidListReferenceSdtPassFailVerdict().ReferenceList);

            m_sdtThresholdPresenter = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(
                View.SdtThresholdViewItem, 
                ViewItemPresenterFactory.DataStateManagementHelper,
                ViewItemPresenterFactory.UserBlocker, 
                Instrument.FrameworkTypes.Database.ThresholdUnit.Millisecond);

            // Bulk overwrite presenter
            m_otherSyncStatusMessagePresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                this.View.SynchronizationStatusMessageViewItem,
                new ValidListReferenceSyncStatusMessage(m_layoutParam.SonetSdhModeTx).ReferenceList);

            // Unlike the sync status message list above, which is built from SonetSdhModeTx, this
            // reference list takes no argument from the layout.
            m_otherReilCompMethodPresenter =
                this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(this.View.ReiLComputationMethodViewItem,
                    new ValidListReferenceStm64ReiComputationMethod().ReferenceList);
            
            // The boolean stuff-column setting is shown through ValueTranslatorEnabled rather than
            // as a raw true/false.
            m_otherOverwriteSts1FixedStuffColumnsPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(this.View.OverwriteSTS1FixedStuffColumnsViewItem, new ValueTranslatorEnabled());
            
            // Register controllers
            RegisterViewItemPresenter(m_bitErrorPassFailVerdictPresenter);
            // The six bit error and SDT presenters are registered in every mode.
            RegisterViewItemPresenter(m_bitErrorBerThresholdPresenter);
            RegisterViewItemPresenter(m_sdtTriggerPresenter);
            RegisterViewItemPresenter(m_sdtNoDefectTimePresenter);
            RegisterViewItemPresenter(m_sdtPassFailVerdictPresenter);
            RegisterViewItemPresenter(m_sdtThresholdPresenter);

            // Register bulk overwrite controllers
            if (m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other)
            {
                // Reached only when the mode is not Other, which matches the SonetSdh
                // distributions that feed these three presenters.
                RegisterViewItemPresenter(m_otherSyncStatusMessagePresenter);
                RegisterViewItemPresenter(m_otherReilCompMethodPresenter);
                RegisterViewItemPresenter(m_otherOverwriteSts1FixedStuffColumnsPresenter);
            }
        }

        /// <summary>
        /// This is the place where only application specific cleanup following application model disconnect.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // Clean up of controllers
            m_bitErrorPassFailVerdictPresenter = null;
            // Each field is set to null after the model disconnects. The handlers dereference
            // these fields without a null check, so they depend on OnRegisterViewItemPresenter
            // having run first.
            m_bitErrorBerThresholdPresenter = null;

            m_sdtTriggerPresenter = null;
            m_sdtNoDefectTimePresenter = null;
            m_sdtPassFailVerdictPresenter = null;
            m_sdtThresholdPresenter = null;

            // Bulk overwrite controllers
            m_otherReilCompMethodPresenter = null;
            m_otherOverwriteSts1FixedStuffColumnsPresenter = null;
            m_otherSyncStatusMessagePresenter = null;
        }

        /// <summary>
        /// Add an application specific distribution description to the Model Distribution Order
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            #region Pattern

            // All distributions use DeliveryRate.Instant, so the handlers run after the add and
            // not within this method.
            ModelDistributionOrder.Add(
                Distribution.Of(this.ModelProvider.PatternSdtConfigurationID)
                    .To(this.PatternSdtConfigurationReceivedHandler).At(DeliveryRate.Instant));

            // This single model feeds two presenters: the bit error verdict and the SDT verdict.
            ModelDistributionOrder.Add(
                Distribution.Of(this.ModelProvider.TelecomPassFailVerdictSettingsID)
                    .To(this.TelecomPassFailVerdictSettingsReceivedHandler).At(DeliveryRate.Instant));

            // Only the PatternThreshold.Bit entry of this model is used, for the BER threshold.
            ModelDistributionOrder.Add(
                Distribution.Of(this.ModelProvider.PatternThresholdInjectionID)
                    .To(this.PatternThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));

            // Only the SdtThreshold.Sdt entry of this model is used.
            ModelDistributionOrder.Add(
                Distribution.Of(this.ModelProvider.PatternSdtThresholdInjectionID)
                    .To(this.PatternSdtThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));
            #endregion

            #region SonetSdh
            // Uses the same condition as the bulk overwrite registration, so no handler is
            // subscribed for presenters that were never registered.
            if (m_layoutParam.SonetSdhModeTx != SonetSdhMode.Other)
            {
                // The test preferences model supplies two of the three bulk overwrite values; the
                // sync status message comes from the MS overhead injection below.
                this.ModelDistributionOrder.Add(
                    Distribution.Of(this.ModelProvider.SonetSdhTestPreferencesID)
                            .To(this.SonetSdhTestPreferencesReceivedHandler).At(DeliveryRate.Instant));

                this.ModelDistributionOrder.Add(
                    Distribution.Of(this.ModelProvider.MsOhInjectionID)
                            .To(this.MsOhInjectionReceivedHandler).At(DeliveryRate.Instant));
            }
            #endregion
        }

        /// <summary>
        /// This is the place where only application specific setup following application model connect.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // UpdateLayout receives true exactly when the mode is not Other, matching the
            // condition used for registration and distribution.
            if (m_layoutParam.SonetSdhModeTx == SonetSdhMode.Other)
            {
                this.View.UpdateLayout(false);
            }
            else
            {
                this.View.UpdateLayout(true);
            }
        }
        #endregion

        #region Private Methods (Data Management)

        /// <summary>
        /// Every handler follows the same pattern: cast with as, and if the object is not of the
        /// expected interface the result is null and the update is skipped without error.
        /// </summary>
        private void PatternSdtThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbSdtThresholdInjection;
            if (data != null)
            {
                // The SDT threshold presenter binds to the Sdt entry of the Thresholds collection.
                m_sdtThresholdPresenter.SetDbData(data.Thresholds[SdtThreshold.Sdt]);
            }
        }

        private void PatternSdtConfigurationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbSdtConfigurationRx;
            if (data != null)
            {
                // The raw unsigned value is displayed through the ValueTranslatorDecimal (factor
                // 0.001, three decimals) given at creation.
                m_sdtNoDefectTimePresenter.SetDbData(data.NoDefectTime); // SDT no defect time
                m_sdtTriggerPresenter.SetDbData(data.Trigger);
            }
        }

        private void TelecomPassFailVerdictSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbTelecomPassFailVerdictSettings;
            if (data != null)
            {
                // One model updates presenters in two groups, so both verdicts change together
                // when this model arrives.
                m_bitErrorPassFailVerdictPresenter.SetDbData(data.BitErrorPassFailVerdict);
                m_sdtPassFailVerdictPresenter.SetDbData(data.SdtPassFailVerdict);
            }
        }

        private void PatternThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbPatternThresholdInjection;
            if (data != null)
            {
                m_bitErrorBerThresholdPresenter.SetDbData(data.Thresholds[PatternThreshold.Bit]); // BER
            }
        }

        /// <summary>
        /// This handler is subscribed only when the mode is not Other; it writes the REI-L
        /// computation method and the STS-1 fixed stuff column overwrite flag.
        /// </summary>
        private void SonetSdhTestPreferencesReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbSonetSdhPersistentSettings;
            if (data != null)
            {
                m_otherReilCompMethodPresenter.SetDbData(data.Stm64ReiComputationMethod);
                m_otherOverwriteSts1FixedStuffColumnsPresenter.SetDbData(data.Sts1StuffColumnBulkOverwrite);
            }
        }

        /// <summary>
        /// This handler supplies the third bulk overwrite value, the sync status message, and is
        /// also subscribed only when the mode is not Other.
        /// </summary>
        private void MsOhInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbMsOhInjection;
            if (data != null)
            {
                m_otherSyncStatusMessagePresenter.SetDbData(data.SyncStatusMessage);
            }
        }
        #endregion
    }
}
