/*
 * Publishes model IDs and control operations for a Tx/Rx instrument feature made of the layers
 * Ds1, Ds3 and E1 to E4, choosing which ones by signal direction, by two flags and by the layer
 * mapping of the adaptive content. Injected root browsers supply raw IDs and operations. The class
 * caches one sub-browser per layer, wraps each raw ID with a publication factory, and stores the
 * result in properties that back the many provider interfaces it implements, so every consumer
 * gets this one object. Work goes in matched steps: acquire browsers, publish model IDs, publish
 * processors, then the unpublish and release steps null what was set. Dependency providers are
 * connected to this instance while a mapping that needs them is published.
 */
using Ralsanex.Kernos.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report.Framework;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements every listed provider interface on one instance, so each consumer reads whichever
    /// properties its interface names from the same object. A property that is still null has not
    /// been published for the current direction, flags and mapping. Every ConnectModels call below
    /// passes this same instance to a dependency provider, which then reads these properties.
    /// </summary>
    public sealed class DsnPdhPresentationModelPublisher :
        ApplicationCoreFeaturePresentationModelPublisher,
        IDsnPdhDualRxPresentationModelPublisher,
        IE3E2AlarmsErrorsZoomInBoxModelProvider,
        IE3E2AlarmsErrorsZoomInModelProvider,
        IE4AlarmsErrorsZoomInModelProvider,
        IE4AlarmsErrorsZoomInBoxModelProvider,
        IDS3AlarmsErrorsZoomInBoxModelProvider, IDS1AlarmsErrorsZoomInBoxModelProvider, IE1AlarmsErrorsZoomInBoxModelProvider, IE3AlarmsErrorsZoomInBoxModelProvider,
        IE4E3E2AlarmsErrorsZoomInBoxModelProvider,
        IE4E3E2AlarmsErrorsZoomInModelProvider,
        IE4AlarmsErrorsModelProvider,
        IE4AlarmsModelProvider,
        IE4ErrorsModelProvider,
        IE2AlarmsErrorsModelProvider,
        IDS3AlarmsErrorsZoomInModelProvider,
        IDS3AlarmsErrorsModelProvider,
        IDS3AlarmsModelProvider,
        IDS3ErrorsModelProvider,
        IDS1AlarmsErrorsZoomInModelProvider,
        IDS1AlarmsErrorsModelProvider,
        IDS1AlarmsModelProvider,
        IDS1ErrorsModelProvider,
        IE1AlarmsErrorsZoomInModelProvider,
        IE1AlarmsErrorsModelProvider,
        IE1AlarmsModelProvider,
        IE1ErrorsModelProvider,
        IE3AlarmsErrorsZoomInModelProvider,
        IE3AlarmsErrorsModelProvider,
        IE3AlarmsModelProvider,
        IE3ErrorsModelProvider,
        ISpareBitsModelProvider,
        IDsnPdhFeatureAdaptiveContentModelProvider,
        IDs0FractionalConfigurationReportModelProvider,
        IE0FractionalConfigurationReportModelProvider,
        IDsnPdhDualRxSetupModelProvider,
        IDsnPdhTxRxSetupModelProvider,
        IDsnPdhTxSetupModelProvider,
        IDsnPdhRxSetupModelProvider,
        IDbDsnPdhGlobalizationDependenciesModelProvider,
        IFdlBitOrientedMessagesModelProvider,
        IFdlBitOrientedMessagesTxModelProvider,
        IFdlBitOrientedMessagesRxModelProvider,
        IFdlPerformanceMessageModelProvider,
        IDbGlobalDs1InjectionDependenciesModelProvider,
        IDbGlobalDs3InjectionDependenciesModelProvider,
        IDbGlobalE1InjectionDependenciesModelProvider,
        IDbGlobalE2InjectionDependenciesModelProvider,
        IDbGlobalE3InjectionDependenciesModelProvider,
        IDbGlobalE4InjectionDependenciesModelProvider,
        IDbGlbalDsnPdhInjectionDependenciesModelProvider,
        IInjectionProcessorDependenciesModelProvider,
        IDs1GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IDs3GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IE4GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IE3GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IE2GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IE1GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IFdlPerformanceMessageEventCountModelProvider,
        IFdlPerformanceMessageReportCountModelProvider,
        IFdlPerformanceMessageTxModelProvider,
        IE0FractionalConfigurationModelProvider,
        IFeacRxModelProvider,
        IFeacTxModelProvider,
        IFeacViewModelProvider,
        IDs0FractionalConfigurationModelProvider,
        IDs1LoopbackModelProvider,
        IDs1LoopbackFormModelProvider,
        IDbFractionalT1E1SettingsDependenciesModelProvider,
        IE4PerformanceMonitoringModelProvider,
        IE3PerformanceMonitoringModelProvider,
        IE2PerformanceMonitoringModelProvider,
        IE1PerformanceMonitoringModelProvider,
        IDs3PerformanceMonitoringModelProvider,
        IDs1PerformanceMonitoringModelProvider,
        IDs3DualPortPerformanceMonitoringModelProvider,
        IDs1DualPortPerformanceMonitoringModelProvider,
        IE1DualPortPerformanceMonitoringModelProvider,
        IDsnPdhDs3AlarmsReportModelProvider,
        IDsnPdhDs1AlarmsReportModelProvider,
        IDsnPdhE4AlarmsReportModelProvider,
        IDsnPdhE3AlarmsReportModelProvider,
        IDsnPdhE2AlarmsReportModelProvider,
        IDsnPdhE1AlarmsReportModelProvider,
        IDsnPdhDs3ErrorsReportModelProvider,
        IDsnPdhDs1ErrorsReportModelProvider,
        IDsnPdhE4ErrorsReportModelProvider,
        IDsnPdhE3ErrorsReportModelProvider,
        IDsnPdhE2ErrorsReportModelProvider,
        IDsnPdhE1ErrorsReportModelProvider,
        IFdlPerformanceReportMessagesReportModelProvider,
        IRxFramingConfigurationReportModelProvider,
        ITxFramingConfigurationReportModelProvider,
        IDsnPdhDualRxDs3AlarmsReportModelProvider,
        IDsnPdhDualRxDs1AlarmsReportModelProvider,
        IDsnPdhDualRxE1AlarmsReportModelProvider,
        IDsnPdhDualRxDs3ErrorsReportModelProvider,
        IDsnPdhDualRxDs1ErrorsReportModelProvider,
        IDsnPdhDualRxE1ErrorsReportModelProvider,
        IDsnPdhTxRxSetupReportModelProvider,
        IDsnPdhTxSetupReportModelProvider,
        IDsnPdhSetupReportModelProvider,
        IDsnPdhRxSetupReportModelProvider,
        IDsnPdhSetupModelProvider,
        IDsnPdhTxRxStatisticModelProvider,
        IDsnPdhTxStatisticModelProvider,
        IDsnPdhRxStatisticModelProvider,
        IDsnPdhStatisticModelProvider
    {
        // Cached Tx layer browsers, copied from DsnPdhTxBrowser by AcquireTxBrowsers and nulled by
        // ReleaseTxBrowsers. The Tx publish methods read these fields, not DsnPdhTxBrowser, so
        // they throw a NullReferenceException if they run before acquisition or after release.
        private ITADs1Tx Ds1TxBrowser;
        // Cached Rx layer browsers from DsnPdhRxBrowser. The Tx model-ID path also reads
        // Ds1RxBrowser and E1RxBrowser for the fractional statistic IDs, so the Rx browsers must
        // be acquired before Tx IDs are published for any mapping that has a Ds1 or E1 layer.
        private ITADs1Rx Ds1RxBrowser;
        // Second-receiver browsers exist only for Ds1, Ds3 and E1, the three fields ending in
        // Rx2Browser. They are filled and cleared only when IsDualRx is true. The dual-receiver
        // statistic IDs and the dual-port Epms helpers read them.
        private ITADs1Rx Ds1Rx2Browser;
        private ITADs3Tx Ds3TxBrowser;
        private ITADs3Rx Ds3RxBrowser;
        private ITADs3Rx Ds3Rx2Browser;
        private ITAE1Tx E1TxBrowser;
        private ITAE1Rx E1RxBrowser;
        private ITAE1Rx E1Rx2Browser;
        // E2, E3 and E4 have a Tx and an Rx browser but no second-receiver browser, so every
        // dual-receiver branch in this class leaves them out.
        private ITAE2Tx E2TxBrowser;
        private ITAE2Rx E2RxBrowser;
        private ITAE3Tx E3TxBrowser;
        private ITAE3Rx E3RxBrowser;
        private ITAE4Tx E4TxBrowser;
        private ITAE4Rx E4RxBrowser;

        // Source of the global injection ID and processor. The two activation hooks read it only
        // when Tx is present, so it may stay unset for an RxOnly feature.
        public IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { get; set; }
        // Copied from DsnPdhModelBrowser during model-ID activation and reset to null during
        // model-ID deactivation, so it holds a value only between those two hooks. Unlike the
        // UI-only globalization wiring, it is taken for every presentation family.
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; private set; }
        // Chooses which halves are published. RxOnly skips the Tx branches, TxOnly skips the Rx
        // branches, and any other value publishes both, as IsTxPresent and IsRxPresent show.
        // Outside code can set it but not read it. It must be set before activation, because both
        // activation hooks compare it more than once.
        public DirectionConfiguration DirectionConfiguration { private get; set; }
        // Supplies the fractional T1/E1 settings, the layer-and-mapping globalization processor
        // and every dependency provider that this class connects and disconnects. It is
        // dereferenced without a check in both activation hooks and in both processor-unpublish
        // methods, so it must be set before any of them runs.
        public IDsnPdhModelBrowser DsnPdhModelBrowser { private get; set; }
        // Turns on the second receiver. When true, AcquireRxBrowsers caches the Rx2 layer
        // browsers, both activation hooks expose DsnPdhSetupRx2Ctrl and the persistent settings,
        // Rx publication adds the Rx2 statistic IDs, and the Ds1, Ds3 and E1 Epms helpers build
        // dual-port providers instead of single-port ones. Its value must not change between
        // acquiring and releasing the browsers. The publish helpers and ReleaseRxBrowsers test it
        // again and expect the Rx2 fields to match it.
        public bool IsDualRx { private get; set; }
        // When true, the persistent settings ID and operation are published even without a second
        // receiver. With IsDualRx true they are published whatever this flag holds.
        public bool UseDsnPdhPersistentSettings { private get; set; }

        // Read only for the UI presentation family, where it supplies the application
        // globalization processor assigned during model-ID activation.
        public IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { private get; set; }
        // Dereferenced in both activation hooks whenever UseDsnPdhPersistentSettings or IsDualRx
        // is true. When both flags are false it is never read and may stay unset.
        public ITADsnPdhPersistentSettings DsnPdhPersistentSettingsBrowser { private get; set; }
        // Root Tx browser. The acquire hook calls AcquireTxBrowsers without checking direction, so
        // this property must be set even for an RxOnly feature. For RxOnly the direction-neutral
        // setup ID and control come from DsnPdhRxBrowser instead.
        public ITFDsnPdhBrowserTx DsnPdhTxBrowser { private get; set; }

        // Only forwards the organization, presentation family and director resources to the base
        // class. Every injected property above starts at its default, null or false, and must be
        // assigned before the hooks that read it run.
        public DsnPdhPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {
        }

        // Caches the layer browsers of both root browsers whatever DirectionConfiguration holds.
        // SetupDsnPdhTxModels and SetupDsnPdhRxModels do the same work later, and repeating it
        // simply overwrites the fields.
        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
            AcquireTxBrowsers();
            AcquireRxBrowsers();
        }

        // Nulls the cached layer browsers, Tx first and then Rx, the same order they were acquired
        // in. After this, every publish method that reads those fields throws until they are
        // acquired again.
        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
            ReleaseTxBrowsers();
            ReleaseRxBrowsers();
        }

        // Publishes the feature-level model IDs that do not depend on the layer mapping, gated by
        // direction and by the dual-receiver and persistent-settings flags. For the UI family it
        // also wires the globalization dependencies. PublishDsnPdhTxModelIDs and
        // PublishDsnPdhRxModelIDs publish the mapping-specific IDs separately.
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // The Rx setup ID is skipped only for TxOnly; every other direction publishes it from
            // DsnPdhRxBrowser.
            if (IsRxPresent())
                DsnPdhSetupRxID = InstrumentModelPublicationFactory.CreateModelID(DsnPdhRxBrowser.SetupID);

            // Every direction except RxOnly publishes the Tx setup ID and the global injection ID,
            // so GlobalInjectionModelBrowser must be set unless the feature is RxOnly.
            if (IsTxPresent())
            {
                DsnPdhSetupTxID = InstrumentModelPublicationFactory.CreateModelID(DsnPdhTxBrowser.SetupID);
                GlobalInjectionID = ClientModelPublicationFactory.CreateModelID(GlobalInjectionModelBrowser.GlobalInjectionID);
            }

            // Either flag is enough. For example, UseDsnPdhPersistentSettings false with IsDualRx
            // true still publishes DsnPdhPersistentSettingsID.
            if (UseDsnPdhPersistentSettings || IsDualRx)
                DsnPdhPersistentSettingsID = InstrumentModelPublicationFactory.CreateModelID(DsnPdhPersistentSettingsBrowser.ConfigurationID);

            // The second-receiver setup control is assigned here as well as in the processor
            // activation hook, so it is available after either hook has run.
            if (IsDualRx)
                DsnPdhSetupRx2Ctrl = DsnPdhRx2Browser.Setup;

            // Direction-neutral alias of the setup ID. RxOnly takes the Rx setup ID and any other
            // value takes the Tx one. For example, TxOnly builds it from the same
            // DsnPdhTxBrowser.SetupID as DsnPdhSetupTxID.
            DsnPdhSetupID = DirectionConfiguration == DirectionConfiguration.RxOnly
                ? InstrumentModelPublicationFactory.CreateModelID(DsnPdhRxBrowser.SetupID)
                : InstrumentModelPublicationFactory.CreateModelID(DsnPdhTxBrowser.SetupID);
            // The fractional T1/E1 settings ID is published for every direction and mapping. This
            // is why DsnPdhModelBrowser must be set before activation.
            FractionalT1E1SettingsID = ClientModelPublicationFactory.CreateModelID(DsnPdhModelBrowser.FractionalT1E1SettingsID);

            // Globalization is wired only for the UI family. The operation is assigned before
            // ConnectModels(this), so the provider already finds
            // DbApplicationGlobalizationOperation set on this instance when it is connected.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                DbApplicationGlobalizationOperation = ApplicationGlobalizationModelBrowser.ApplicationGlobalizationProcessor;
                this.DsnPdhModelBrowser.GlobalizationProcessorDependenciesProvider.ConnectModels(this);
            }

            // Taken after the UI branch for every presentation family, and cleared again in
            // OnAppCoreFeatureDeactivateForModelIDs.
            LayerAndMappingGlobalizationProcessor = DsnPdhModelBrowser.DbDsnPdhLayerAndMappingGlobalizationProcessor;
        }

        // Processor counterpart of OnAppCoreFeatureActivateForModelIDs. It uses the same direction
        // and flag tests, so the IDs published there get their matching controls or operations
        // here. Layer-specific operations come later from PublishDsnPdhTxProcessors and
        // PublishDsnPdhRxProcessors.
        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            if (IsRxPresent())
                DsnPdhSetupRxCtrl = DsnPdhRxBrowser.Setup;

            // Every direction except RxOnly gets the Tx setup control and the global injection
            // processor, matching the IDs published under the same test.
            if (IsTxPresent())
            {
                DsnPdhSetupTxCtrl = DsnPdhTxBrowser.Setup;
                GlobalInjectionOperation = GlobalInjectionModelBrowser.GlobalInjectionProcessor;
            }

            // Same condition as the persistent settings ID, so the ID and the operation are
            // published together.
            if (UseDsnPdhPersistentSettings || IsDualRx)
                DsnPdhPersistentSettingsOperation = DsnPdhPersistentSettingsBrowser.ConfigurationOperation;

            if (IsDualRx)
                DsnPdhSetupRx2Ctrl = DsnPdhRx2Browser.Setup;

            // Mirrors the DsnPdhSetupID choice: RxOnly uses the Rx setup control and any other
            // value uses the Tx one. DsnPdhSetupID and DsnPdhSetupCtrl therefore come from the
            // same browser, as long as DirectionConfiguration does not change between the two
            // activation hooks.
            DsnPdhSetupCtrl = DirectionConfiguration == DirectionConfiguration.RxOnly
                ? DsnPdhRxBrowser.Setup
                : DsnPdhTxBrowser.Setup;
            FractionalT1E1SettingsOperation = DsnPdhModelBrowser.FractionalT1E1SettingsProcessor;
        }

        // Clears the direction-neutral setup ID, the fractional settings ID, the persistent
        // settings ID and the layer-and-mapping processor. For the UI family the globalization
        // provider is disconnected before its operation is nulled. This is the reverse of the
        // activation order, so the operation stays set for as long as the provider is connected.
        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            DsnPdhSetupID = null;
            FractionalT1E1SettingsID = null;
            DsnPdhPersistentSettingsID = null;
            LayerAndMappingGlobalizationProcessor = null;

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                this.DsnPdhModelBrowser.GlobalizationProcessorDependenciesProvider.DisconnectModels();
                DbApplicationGlobalizationOperation = null;
            }
        }

        // Clears the direction-neutral setup control, the fractional settings operation and the
        // persistent settings operation. UnpublishDsnPdhTxProcessors and
        // UnpublishDsnPdhRxProcessors clear the layer-specific operations.
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            DsnPdhSetupCtrl = null;
            FractionalT1E1SettingsOperation = null;
            DsnPdhPersistentSettingsOperation = null;
        }

        // True for every direction except RxOnly. Any value other than RxOnly and TxOnly makes
        // both IsTxPresent and IsRxPresent true.
        private bool IsTxPresent()
        {
            return DirectionConfiguration != DirectionConfiguration.RxOnly;
        }

        // True for every direction except TxOnly. For example, RxOnly gives IsTxPresent false and
        // IsRxPresent true, and TxOnly gives the reverse.
        private bool IsRxPresent()
        {
            return DirectionConfiguration != DirectionConfiguration.TxOnly;
        }

        // Copies the six Tx layer browsers into fields. It reads DsnPdhTxBrowser without checking
        // direction, so that property must be set whenever this runs.
        private void AcquireTxBrowsers()
        {
            Ds1TxBrowser = DsnPdhTxBrowser.Ds1;
            Ds3TxBrowser = DsnPdhTxBrowser.Ds3;
            E1TxBrowser = DsnPdhTxBrowser.E1;
            E2TxBrowser = DsnPdhTxBrowser.E2;
            E3TxBrowser = DsnPdhTxBrowser.E3;
            E4TxBrowser = DsnPdhTxBrowser.E4;
        }

        // Copies the six Rx layer browsers. When IsDualRx is true it also copies the three Rx2
        // layer browsers that exist, Ds1, Ds3 and E1, from DsnPdhRx2Browser, which must then be
        // set.
        private void AcquireRxBrowsers()
        {
            Ds1RxBrowser = DsnPdhRxBrowser.Ds1;
            Ds3RxBrowser = DsnPdhRxBrowser.Ds3;
            E1RxBrowser = DsnPdhRxBrowser.E1;
            E2RxBrowser = DsnPdhRxBrowser.E2;
            E3RxBrowser = DsnPdhRxBrowser.E3;
            E4RxBrowser = DsnPdhRxBrowser.E4;

            if (IsDualRx)
            {
                Ds1Rx2Browser = DsnPdhRx2Browser.Ds1;
                Ds3Rx2Browser = DsnPdhRx2Browser.Ds3;
                E1Rx2Browser = DsnPdhRx2Browser.E1;
            }
        }

        // Nulls every cached Tx layer browser. The Tx publish methods must not run again until
        // AcquireTxBrowsers refills them.
        private void ReleaseTxBrowsers()
        {
            Ds1TxBrowser = null;
            Ds3TxBrowser = null;
            E1TxBrowser = null;
            E2TxBrowser = null;
            E3TxBrowser = null;
            E4TxBrowser = null;
        }

        // Nulls the six Rx layer browsers. The Rx2 fields are nulled only when IsDualRx is true,
        // which matches AcquireRxBrowsers filling them only in that case.
        private void ReleaseRxBrowsers()
        {
            Ds1RxBrowser = null;
            Ds3RxBrowser = null;
            E1RxBrowser = null;
            E2RxBrowser = null;
            E3RxBrowser = null;
            E4RxBrowser = null;

            if (IsDualRx)
            {
                Ds1Rx2Browser = null;
                Ds3Rx2Browser = null;
                E1Rx2Browser = null;
            }
        }

        #region IDsnPdhTxRxPresentationModelPublisher Members

        // Entry point for the Tx half of a mapping change. It refreshes the Tx layer browsers from
        // DsnPdhTxBrowser, so it must run before PublishDsnPdhTxModelIDs and
        // PublishDsnPdhTxProcessors, which read those fields.
        public void SetupDsnPdhTxModels(IDsnPdhAdaptiveContent content)
        {
            AcquireTxBrowsers();
        }

        // Counterpart of SetupDsnPdhTxModels. After it, the Tx publish methods throw until
        // SetupDsnPdhTxModels or the acquire hook runs again.
        public void CleanupDsnPdhTxModels()
        {
            ReleaseTxBrowsers();
        }

        // Publishes the Tx model IDs for the layers named by content.Mapping, each built by
        // wrapping a layer browser's raw ID with InstrumentModelPublicationFactory.CreateModelID.
        // Several combined mappings publish the union of their single-layer cases. For example,
        // Ds3Ds1 sets the six Ds1 IDs plus the three Ds3 IDs, nine in all. IDs of layers outside
        // the mapping keep whatever they held; UnpublishDsnPdhTxModelIDs clears them.
        public void PublishDsnPdhTxModelIDs(IDsnPdhAdaptiveContent content)
        {
            // content must be non-null, because Mapping is read from it. A Mapping value with no
            // case below publishes nothing.
            switch (content.Mapping)
            {
            case DsnPdhMapping.Ds1:
                Ds1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.ConfigurationID);
                Ds1FdlInjectionID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.FdlInjectionID);
                Ds1FdlStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.FdlStatisticID);
                Ds1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.InjectionID);
                Ds1LoopcodeStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.LoopcodeStatisticID);
                // The fractional T1 statistic ID comes from the Rx Ds1 browser even though this is
                // the Tx method, so this path also needs the Rx browsers to be acquired.
                FractionalT1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.FractionalT1StatisticID);
                break;
            case DsnPdhMapping.Ds3:
                Ds3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.ConfigurationID);
                Ds3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.InjectionID);
                Ds3FeacInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.FeacInjectionID);
                break;
            case DsnPdhMapping.Ds3Ds1:
                Ds3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.ConfigurationID);
                Ds3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.InjectionID);
                Ds1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.ConfigurationID);
                Ds1FdlInjectionID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.FdlInjectionID);
                Ds1FdlStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.FdlStatisticID);
                Ds1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.InjectionID);
                Ds3FeacInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.FeacInjectionID);
                Ds1LoopcodeStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1TxBrowser.LoopcodeStatisticID);
                FractionalT1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.FractionalT1StatisticID);
                break;
            // Union of the Ds3 case, three IDs, and the E1 case: E1 configuration, E1 injection
            // and the fractional E1 statistic read from E1RxBrowser. That makes six IDs.
            case DsnPdhMapping.Ds3E1:
                Ds3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.ConfigurationID);
                Ds3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.InjectionID);
                E1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.ConfigurationID);
                E1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.InjectionID);
                FractionalE1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.FractionalE1StatisticID);
                Ds3FeacInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3TxBrowser.FeacInjectionID);
                break;
            case DsnPdhMapping.E1:
                E1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.ConfigurationID);
                E1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.InjectionID);
                FractionalE1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.FractionalE1StatisticID);
                break;
            case DsnPdhMapping.E2:
                E2ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.ConfigurationID);
                E2InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.InjectionID);
                break;
            case DsnPdhMapping.E3:
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.InjectionID);
                break;
            // Unlike the separate E3 and E2 cases, this mapping publishes only the two
            // configuration IDs. E3InjectionID and E2InjectionID keep whatever value they held,
            // which is null after an unpublish.
            case DsnPdhMapping.E3E2:
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E2ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.ConfigurationID);
                break;
            case DsnPdhMapping.E4:
                E4ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.ConfigurationID);
                E4InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.InjectionID);
                break;
            case DsnPdhMapping.E4E3:
                E4ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.ConfigurationID);
                E4InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.InjectionID);
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.InjectionID);
                break;
            case DsnPdhMapping.E4E3E2:
                E4ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.ConfigurationID);
                E4InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.InjectionID);
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.InjectionID);
                E2ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.ConfigurationID);
                E2InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.InjectionID);
                break;
            // Configuration and injection IDs for E3, E2 and E1, plus the fractional E1 statistic
            // from E1RxBrowser: seven IDs.
            case DsnPdhMapping.E3E2E1:
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.InjectionID);
                E2ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.ConfigurationID);
                E2InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.InjectionID);
                E1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.ConfigurationID);
                E1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.InjectionID);
                FractionalE1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.FractionalE1StatisticID);
                break;
            // Largest Tx case: configuration and injection IDs for each layer from E4 down to E1,
            // plus the fractional E1 statistic, nine IDs.
            case DsnPdhMapping.E4E3E2E1:
                E4ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.ConfigurationID);
                E4InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E4TxBrowser.InjectionID);
                E3ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.ConfigurationID);
                E3InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E3TxBrowser.InjectionID);
                E2ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.ConfigurationID);
                E2InjectionID = InstrumentModelPublicationFactory.CreateModelID(this.E2TxBrowser.InjectionID);
                E1ConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.ConfigurationID);
                E1InjectionTxID = InstrumentModelPublicationFactory.CreateModelID(this.E1TxBrowser.InjectionID);
                FractionalE1StatisticID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.FractionalE1StatisticID);
                break;
            }
        }

        // Publishes the Tx control operations for the same mapping cases and connects the global
        // injection dependency provider of each layer involved, passing this instance. In every
        // case the operations are assigned before ConnectModels, so each provider finds its
        // layer's operations already set when it is connected. For example, Ds3E1 sets five
        // operations and connects the Ds3 and E1 providers. UnpublishDsnPdhTxProcessors undoes
        // both parts.
        public void PublishDsnPdhTxProcessors(IDsnPdhAdaptiveContent content)
        {
            switch (content.Mapping)
            {
            case DsnPdhMapping.Ds1:
                Ds1ConfigurationTxOperation = Ds1TxBrowser.ConfigurationOperation;
                Ds1FdlInjectionOperation = Ds1TxBrowser.FdlInjectionOperation;
                Ds1InjectionTxOperation = Ds1TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalDs1InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.Ds3:
                Ds3ConfigurationTxOperation = Ds3TxBrowser.ConfigurationOperation;
                Ds3InjectionOperation = Ds3TxBrowser.InjectionOperation;
                Ds3FeacInjectionOperation = Ds3TxBrowser.FeacInjectionOperation;
                this.DsnPdhModelBrowser.GlobalDs3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.Ds3Ds1:
                Ds3ConfigurationTxOperation = Ds3TxBrowser.ConfigurationOperation;
                Ds3InjectionOperation = Ds3TxBrowser.InjectionOperation;
                Ds1ConfigurationTxOperation = Ds1TxBrowser.ConfigurationOperation;
                Ds1FdlInjectionOperation = Ds1TxBrowser.FdlInjectionOperation;
                Ds1InjectionTxOperation = Ds1TxBrowser.InjectionOperation;
                Ds3FeacInjectionOperation = Ds3TxBrowser.FeacInjectionOperation;
                this.DsnPdhModelBrowser.GlobalDs1InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalDs3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.Ds3E1:
                Ds3ConfigurationTxOperation = Ds3TxBrowser.ConfigurationOperation;
                Ds3InjectionOperation = Ds3TxBrowser.InjectionOperation;
                E1ConfigurationTxOperation = E1TxBrowser.ConfigurationOperation;
                E1InjectionTxOperation = E1TxBrowser.InjectionOperation;
                Ds3FeacInjectionOperation = Ds3TxBrowser.FeacInjectionOperation;
                this.DsnPdhModelBrowser.GlobalDs3InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E1:
                E1ConfigurationTxOperation = E1TxBrowser.ConfigurationOperation;
                E1InjectionTxOperation = E1TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E2:
                // Only the E2 case also assigns model IDs here: the E2 configuration and injection
                // IDs, built from the same browser fields that PublishDsnPdhTxModelIDs uses. For
                // E2, publishing processors therefore rebuilds and overwrites those two IDs.
                this.E2ConfigurationTxID = this.InstrumentModelPublicationFactory.CreateModelID(E2TxBrowser.ConfigurationID);
                this.E2ConfigurationTxOperation = E2TxBrowser.ConfigurationOperation;
                this.E2InjectionID = this.InstrumentModelPublicationFactory.CreateModelID(E2TxBrowser.InjectionID);
                this.E2InjectionOperation = E2TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E3:
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E3InjectionOperation = E3TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            // Sets the two configuration operations and connects the E2 and E3 injection
            // dependency providers. No injection operation is assigned for this mapping, which
            // matches the configuration-only IDs published for E3E2.
            case DsnPdhMapping.E3E2:
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E2ConfigurationTxOperation = E2TxBrowser.ConfigurationOperation;
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E4:
                E4ConfigurationTxOperation = E4TxBrowser.ConfigurationOperation;
                E4InjectionOperation = E4TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E4E3:
                E4ConfigurationTxOperation = E4TxBrowser.ConfigurationOperation;
                E4InjectionOperation = E4TxBrowser.InjectionOperation;
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E3InjectionOperation = E3TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E4E3E2:
                E4ConfigurationTxOperation = E4TxBrowser.ConfigurationOperation;
                E4InjectionOperation = E4TxBrowser.InjectionOperation;
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E3InjectionOperation = E3TxBrowser.InjectionOperation;
                E2ConfigurationTxOperation = E2TxBrowser.ConfigurationOperation;
                E2InjectionOperation = E2TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E3E2E1:
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E3InjectionOperation = E3TxBrowser.InjectionOperation;
                E2ConfigurationTxOperation = E2TxBrowser.ConfigurationOperation;
                E2InjectionOperation = E2TxBrowser.InjectionOperation;
                E1ConfigurationTxOperation = E1TxBrowser.ConfigurationOperation;
                E1InjectionTxOperation = E1TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E4E3E2E1:
                E4ConfigurationTxOperation = E4TxBrowser.ConfigurationOperation;
                E4InjectionOperation = E4TxBrowser.InjectionOperation;
                E3ConfigurationTxOperation = E3TxBrowser.ConfigurationOperation;
                E3InjectionOperation = E3TxBrowser.InjectionOperation;
                E2ConfigurationTxOperation = E2TxBrowser.ConfigurationOperation;
                E2InjectionOperation = E2TxBrowser.InjectionOperation;
                E1ConfigurationTxOperation = E1TxBrowser.ConfigurationOperation;
                E1InjectionTxOperation = E1TxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.ConnectModels(this);
                this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.ConnectModels(this);
                break;
            }
        }

        // Clears all eighteen Tx model IDs that PublishDsnPdhTxModelIDs can set, whichever mapping
        // was published. It can also be called on a publisher that published nothing, since it
        // only assigns null.
        public void UnpublishDsnPdhTxModelIDs()
        {
            Ds1ConfigurationTxID = null;
            Ds1InjectionTxID = null;
            Ds1FdlInjectionID = null;
            Ds1FdlStatisticTxID = null;
            Ds3ConfigurationTxID = null;
            Ds3InjectionID = null;
            Ds3FeacInjectionTxID = null;
            E4ConfigurationTxID = null;
            E4InjectionID = null;
            E3ConfigurationTxID = null;
            E3InjectionID = null;
            E2ConfigurationTxID = null;
            E2InjectionID = null;
            E1ConfigurationTxID = null;
            E1InjectionTxID = null;
            FractionalE1StatisticID = null;
            FractionalT1StatisticID = null;
            Ds1LoopcodeStatisticTxID = null;
        }

        // Nulls the fourteen Tx layer operations, then disconnects each global injection
        // dependency provider that reports IsConnected. The checks let one method serve every
        // mapping, because a mapping connects only its own layers. After Ds3E1, for example, only
        // the Ds3 and E1 providers are disconnected and the other four are skipped.
        // UnpublishDsnPdhTxModelIDs clears the E2 IDs assigned during processor publication, not
        // this method.
        public void UnpublishDsnPdhTxProcessors()
        {
            Ds1ConfigurationTxOperation = null;
            Ds1InjectionTxOperation = null;
            Ds1FdlInjectionOperation = null;
            Ds3ConfigurationTxOperation = null;
            Ds3InjectionOperation = null;
            Ds3FeacInjectionOperation = null;
            E4ConfigurationTxOperation = null;
            E4InjectionOperation = null;
            E3ConfigurationTxOperation = null;
            E3InjectionOperation = null;
            E2ConfigurationTxOperation = null;
            E2InjectionOperation = null;
            E1ConfigurationTxOperation = null;
            E1InjectionTxOperation = null;

            if (this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalE1InjectionProcessorDependenciesProvider.DisconnectModels();
            if (this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalE2InjectionProcessorDependenciesProvider.DisconnectModels();
            if (this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalE3InjectionProcessorDependenciesProvider.DisconnectModels();
            if (this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalE4InjectionProcessorDependenciesProvider.DisconnectModels();
            if (this.DsnPdhModelBrowser.GlobalDs3InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalDs3InjectionProcessorDependenciesProvider.DisconnectModels();
            if (this.DsnPdhModelBrowser.GlobalDs1InjectionProcessorDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.GlobalDs1InjectionProcessorDependenciesProvider.DisconnectModels();
        }

        #endregion

        #region IDsnPdhRxPresentationModelPublisher Members

        // Root Rx browser. AcquireRxBrowsers reads it on every acquire regardless of direction.
        // Both activation hooks read it directly when Rx is present or the direction is RxOnly.
        public ITFDsnPdhBrowserRx DsnPdhRxBrowser { private get; set; }
        // Published only by PublishDsnPdhRxModelIDs. The Ds1 auto-detect ID is set for the Ds1 and
        // Ds3Ds1 mappings, and the Ds3 one for Ds3, Ds3Ds1 and Ds3E1.
        public IModelID Ds1SignalAutoDetectStatisticRxID { get; private set; }
        public IModelID Ds3SignalAutoDetectStatisticRxID { get; private set; }

        // Rx counterpart of SetupDsnPdhTxModels. It refreshes the Rx layer browsers, and when
        // IsDualRx is true the Rx2 ones, which the Rx publish methods and Epms helpers read.
        public void SetupDsnPdhRxModels(IDsnPdhAdaptiveContent content)
        {
            AcquireRxBrowsers();
        }

        // Counterpart of SetupDsnPdhRxModels. When IsDualRx is true it also nulls the Rx2 layer
        // browsers.
        public void CleanupDsnPdhRxModels()
        {
            ReleaseRxBrowsers();
        }

        // Publishes the Rx model IDs for content.Mapping in the same way as the Tx method, and
        // builds the Epms model providers of each layer through the Publish…EpmsModelIDs helpers.
        // Rx2 statistic IDs are added only for Ds1, Ds3 and E1 and only when IsDualRx is true. For
        // example, Ds3E1 with IsDualRx true publishes six Rx IDs, two Rx2 statistic IDs, dual-port
        // Ds3 and E1 Epms providers and the Ds3 auto-detect ID.
        public void PublishDsnPdhRxModelIDs(IDsnPdhAdaptiveContent content)
        {
            switch (content.Mapping)
            {
            // Only the Ds1 mapping publishes the loopcode injection and loopcode statistic Rx IDs;
            // Ds3Ds1 leaves them out.
            case DsnPdhMapping.Ds1:
                Ds1LoopcodeInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.LoopcodeInjectionID);
                Ds1LoopcodeStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.LoopcodeStatisticID);
                Ds1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.ConfigurationID);
                Ds1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.InjectionID);
                Ds1FdlStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.FdlStatisticID);
                Ds1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.StatisticID);
                // Ds1Rx2Browser is non-null only if AcquireRxBrowsers ran with IsDualRx true, so
                // the flag must still hold the same value here.
                if (IsDualRx)
                    Ds1StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1Rx2Browser.StatisticID);
                Ds1SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.SignalAutoDetectStatisticID);
                // The helper chooses dual-port or single-port Epms providers by IsDualRx and sets
                // only one of the two kinds.
                PublishDs1EpmsModelIDs();
                break;
            case DsnPdhMapping.Ds3:
                Ds3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.ConfigurationID);
                Ds3FeacStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.FeacStatisticID);
                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.StatisticID);
                if (IsDualRx)
                    Ds3StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3Rx2Browser.StatisticID);
                PublishDs3EpmsModelIDs();
                Ds3SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.SignalAutoDetectStatisticID);
                break;
            case DsnPdhMapping.Ds3Ds1:
                Ds3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.ConfigurationID);
                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.StatisticID);
                Ds1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.ConfigurationID);
                Ds1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.InjectionID);
                Ds1FdlStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.FdlStatisticID);
                Ds1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.StatisticID);
                Ds3FeacStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.FeacStatisticID);
                if (IsDualRx)
                {
                    Ds3StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3Rx2Browser.StatisticID);
                    Ds1StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1Rx2Browser.StatisticID);
                }
                PublishDs1EpmsModelIDs();
                PublishDs3EpmsModelIDs();
                Ds3SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.SignalAutoDetectStatisticID);
                Ds1SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds1RxBrowser.SignalAutoDetectStatisticID);
                break;
            case DsnPdhMapping.Ds3E1:
                this.Ds3ConfigurationRxID = this.InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.ConfigurationID);
                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.StatisticID);
                Ds3FeacStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.FeacStatisticID);
                E1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.ConfigurationID);
                E1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.InjectionID);
                E1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.StatisticID);
                if (IsDualRx)
                {
                    Ds3StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3Rx2Browser.StatisticID);
                    E1StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.E1Rx2Browser.StatisticID);
                }
                PublishDs3EpmsModelIDs();
                PublishE1EpmsModelIDs();
                Ds3SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.Ds3RxBrowser.SignalAutoDetectStatisticID);
                break;
            case DsnPdhMapping.E1:
                E1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.ConfigurationID);
                E1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.StatisticID);
                E1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.InjectionID);
                if (IsDualRx)
                    E1StatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(this.E1Rx2Browser.StatisticID);
                PublishE1EpmsModelIDs();
                break;
            case DsnPdhMapping.E2:
                E2ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.ConfigurationID);
                E2StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.StatisticID);
                PublishE2EpmsModelIDs();
                break;
            case DsnPdhMapping.E3:
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.StatisticID);
                PublishE3EpmsModelIDs();
                break;
            // For E3E2 only the two configuration IDs are published, with no E3 or E2 statistic
            // ID, but the E3 and E2 Epms providers are still built.
            case DsnPdhMapping.E3E2:
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E2ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.ConfigurationID);
                PublishE3EpmsModelIDs();
                PublishE2EpmsModelIDs();
                break;
            case DsnPdhMapping.E4:
                E4ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.ConfigurationID);
                E4StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.StatisticID);
                PublishE4EpmsModelIDs();
                break;
            case DsnPdhMapping.E4E3:
                E4ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.ConfigurationID);
                E4StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.StatisticID);
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.StatisticID);
                PublishE4EpmsModelIDs();
                PublishE3EpmsModelIDs();
                break;
            case DsnPdhMapping.E4E3E2:
                E4ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.ConfigurationID);
                E4StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.StatisticID);
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.StatisticID);
                E2ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.ConfigurationID);
                E2StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.StatisticID);
                PublishE4EpmsModelIDs();
                PublishE3EpmsModelIDs();
                PublishE2EpmsModelIDs();
                break;
            case DsnPdhMapping.E3E2E1:
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.StatisticID);
                E2ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.ConfigurationID);
                E2StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.StatisticID);
                E1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.ConfigurationID);
                E1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.InjectionID);
                E1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.StatisticID);
                PublishE3EpmsModelIDs();
                PublishE2EpmsModelIDs();
                PublishE1EpmsModelIDs();
                break;
            // Four-layer case: configuration and statistic IDs for every layer, the E1 injection
            // ID and one Epms helper call per layer. Like E3E2E1, it adds no E1 Rx2 statistic ID.
            case DsnPdhMapping.E4E3E2E1:
                E4ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.ConfigurationID);
                E4StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E4RxBrowser.StatisticID);
                E3ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.ConfigurationID);
                E3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E3RxBrowser.StatisticID);
                E2ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.ConfigurationID);
                E2StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E2RxBrowser.StatisticID);
                E1ConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.ConfigurationID);
                E1InjectionRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.InjectionID);
                E1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID(this.E1RxBrowser.StatisticID);
                PublishE4EpmsModelIDs();
                PublishE3EpmsModelIDs();
                PublishE2EpmsModelIDs();
                PublishE1EpmsModelIDs();
                break;
            }
        }

        // Publishes the Rx control operations for content.Mapping. The fractional T1/E1 settings
        // dependency provider is connected only for Ds1, Ds3Ds1, Ds3E1, E1, E3E2E1 and E4E3E2E1,
        // the mappings with a Ds1 or E1 layer. The other cases only assign configuration
        // operations.
        public void PublishDsnPdhRxProcessors(IDsnPdhAdaptiveContent content)
        {
            switch (content.Mapping)
            {
            case DsnPdhMapping.Ds1:
                // The loopcode injection operation is assigned only for the plain Ds1 mapping,
                // matching the loopcode IDs published only for Ds1.
                Ds1LoopcodeInjectionRxOperation = Ds1RxBrowser.LoopcodeInjectionOperation;
                Ds1ConfigurationRxOperation = Ds1RxBrowser.ConfigurationOperation;
                Ds1InjectionRxOperation = Ds1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.Ds3:
                // Ds3 alone assigns just the configuration operation, with no Rx injection
                // operation and no provider connection.
                Ds3ConfigurationRxOperation = Ds3RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.Ds3Ds1:
                Ds3ConfigurationRxOperation = Ds3RxBrowser.ConfigurationOperation;
                Ds1ConfigurationRxOperation = Ds1RxBrowser.ConfigurationOperation;
                Ds1InjectionRxOperation = Ds1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.Ds3E1:
                Ds3ConfigurationRxOperation = Ds3RxBrowser.ConfigurationOperation;
                E1ConfigurationRxOperation = E1RxBrowser.ConfigurationOperation;
                E1InjectionRxOperation = E1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E1:
                E1ConfigurationRxOperation = E1RxBrowser.ConfigurationOperation;
                E1InjectionRxOperation = E1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E2:
                E2ConfigurationRxOperation = E2RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E3:
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E3E2:
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                E2ConfigurationRxOperation = E2RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E4:
                E4ConfigurationRxOperation = E4RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E4E3:
                E4ConfigurationRxOperation = E4RxBrowser.ConfigurationOperation;
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E4E3E2:
                E4ConfigurationRxOperation = E4RxBrowser.ConfigurationOperation;
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                E2ConfigurationRxOperation = E2RxBrowser.ConfigurationOperation;
                break;
            case DsnPdhMapping.E3E2E1:
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                E2ConfigurationRxOperation = E2RxBrowser.ConfigurationOperation;
                E1ConfigurationRxOperation = E1RxBrowser.ConfigurationOperation;
                E1InjectionRxOperation = E1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            case DsnPdhMapping.E4E3E2E1:
                E4ConfigurationRxOperation = E4RxBrowser.ConfigurationOperation;
                E3ConfigurationRxOperation = E3RxBrowser.ConfigurationOperation;
                E2ConfigurationRxOperation = E2RxBrowser.ConfigurationOperation;
                E1ConfigurationRxOperation = E1RxBrowser.ConfigurationOperation;
                E1InjectionRxOperation = E1RxBrowser.InjectionOperation;
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.ConnectModels(this);
                break;
            }
        }

        // Clears all twenty-three Rx model IDs that PublishDsnPdhRxModelIDs can set, plus all
        // eighteen Epms providers, single-port and dual-port. No ID or Epms provider from the
        // previous publication is left, whatever mapping and IsDualRx value were used.
        public void UnpublishDsnPdhRxModelIDs()
        {
            Ds1ConfigurationRxID = null;
            Ds1FdlStatisticRxID = null;
            Ds3ConfigurationRxID = null;
            Ds3FeacStatisticRxID = null;
            E4ConfigurationRxID = null;
            E4StatisticRxID = null;
            E3ConfigurationRxID = null;
            E3StatisticRxID = null;
            E2ConfigurationRxID = null;
            E2StatisticRxID = null;
            E1ConfigurationRxID = null;
            Ds1InjectionRxID = null;
            E1InjectionRxID = null;
            E1StatisticRxID = null;
            E1StatisticRx2ID = null;
            Ds1StatisticRxID = null;
            Ds1StatisticRx2ID = null;
            Ds3StatisticRxID = null;
            Ds3StatisticRx2ID = null;
            Ds1LoopcodeInjectionRxID = null;
            Ds1LoopcodeStatisticRxID = null;
            Ds3SignalAutoDetectStatisticRxID = null;
            Ds1SignalAutoDetectStatisticRxID = null;
            // The twelve single-port and six dual-port providers are nulled together, because a
            // helper call fills only one kind depending on IsDualRx.
            Ds3EpmsG826IsmModelProvider = null;
            Ds3EpmsM2100IsmModelProvider = null;
            Ds1EpmsG826IsmModelProvider = null;
            Ds1EpmsM2100IsmModelProvider = null;
            E4EpmsG826IsmModelProvider = null;
            E4EpmsM2100IsmModelProvider = null;
            E3EpmsG826IsmModelProvider = null;
            E3EpmsM2100IsmModelProvider = null;
            E2EpmsG826IsmModelProvider = null;
            E2EpmsM2100IsmModelProvider = null;
            E1EpmsG826IsmModelProvider = null;
            E1EpmsM2100IsmModelProvider = null;
            Ds3DualPortEpmsG826IsmModelProvider = null;
            Ds3DualPortEpmsM2100IsmModelProvider = null;
            Ds1DualPortEpmsG826IsmModelProvider = null;
            Ds1DualPortEpmsM2100IsmModelProvider = null;
            E1DualPortEpmsG826IsmModelProvider = null;
            E1DualPortEpmsM2100IsmModelProvider = null;
        }

        // Nulls the configuration operations and the Ds1 and E1 Rx injection operations. The
        // fractional T1/E1 settings provider is disconnected only if it reports IsConnected,
        // because PublishDsnPdhRxProcessors connects it only for mappings with a Ds1 or E1 layer.
        // After an E4 mapping, for example, the disconnect is skipped.
        public void UnpublishDsnPdhRxProcessors()
        {
            Ds1ConfigurationRxOperation = null;
            Ds3ConfigurationRxOperation = null;

            E4ConfigurationRxOperation = null;
            E3ConfigurationRxOperation = null;
            E2ConfigurationRxOperation = null;
            E1ConfigurationRxOperation = null;
            Ds1InjectionRxOperation = null;
            E1InjectionRxOperation = null;

            if (this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.IsConnected)
                this.DsnPdhModelBrowser.FractionalT1E1SettingDependenciesProvider.DisconnectModels();
        }

        // Builds the two Ds3 Epms providers, G826Ism and M2100Ism. With a dual receiver each
        // dual-port provider gets four IDs in a fixed order: first receiver near, first receiver
        // far, second receiver near, second receiver far. Otherwise each single-port provider gets
        // the first receiver's near and far IDs.
        private void PublishDs3EpmsModelIDs()
        {
            if (IsDualRx)
            {
                Ds3DualPortEpmsG826IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticG826IsmNearID), 
                    InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticG826IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds3Rx2Browser.EpmsStatisticG826IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds3Rx2Browser.EpmsStatisticG826IsmFarID));
                Ds3DualPortEpmsM2100IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticM2100IsmNearID), 
                    InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticM2100IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds3Rx2Browser.EpmsStatisticM2100IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds3Rx2Browser.EpmsStatisticM2100IsmFarID));
                // Returning here means a dual receiver never sets Ds3EpmsG826IsmModelProvider or
                // Ds3EpmsM2100IsmModelProvider. In dual mode consumers must read the DualPort
                // properties instead.
                return;
            }

            Ds3EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticG826IsmFarID));
            Ds3EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(Ds3RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        // Same pattern as PublishDs3EpmsModelIDs for the Ds1 layer: Ds1RxBrowser alone for
        // single-port, and Ds1RxBrowser then Ds1Rx2Browser, near before far, for dual-port.
        private void PublishDs1EpmsModelIDs()
        {
            if (IsDualRx)
            {
                Ds1DualPortEpmsG826IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticG826IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticG826IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds1Rx2Browser.EpmsStatisticG826IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds1Rx2Browser.EpmsStatisticG826IsmFarID));
                Ds1DualPortEpmsM2100IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticM2100IsmNearID), 
                    InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticM2100IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds1Rx2Browser.EpmsStatisticM2100IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(Ds1Rx2Browser.EpmsStatisticM2100IsmFarID));
                return;
            }

            Ds1EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticG826IsmFarID));
            Ds1EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(Ds1RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        // E4, E3 and E2 have no second-receiver browser, so their helpers build single-port
        // providers whatever IsDualRx holds.
        private void PublishE4EpmsModelIDs()
        {
            E4EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E4RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E4RxBrowser.EpmsStatisticG826IsmFarID));
            E4EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E4RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E4RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        private void PublishE3EpmsModelIDs()
        {
            E3EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E3RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E3RxBrowser.EpmsStatisticG826IsmFarID));
            E3EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E3RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E3RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        private void PublishE2EpmsModelIDs()
        {
            E2EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E2RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E2RxBrowser.EpmsStatisticG826IsmFarID));
            E2EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E2RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E2RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        // E1 follows the Ds3 and Ds1 pattern, including for the E3E2E1 and E4E3E2E1 mappings. In
        // dual mode E1Rx2Browser must therefore be acquired even though those two mappings publish
        // no E1 Rx2 statistic ID.
        private void PublishE1EpmsModelIDs()
        {
            if (IsDualRx)
            {
                E1DualPortEpmsG826IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticG826IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticG826IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(E1Rx2Browser.EpmsStatisticG826IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(E1Rx2Browser.EpmsStatisticG826IsmFarID));
                E1DualPortEpmsM2100IsmModelProvider = new DualPortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticM2100IsmNearID), 
                    InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticM2100IsmFarID),
                    InstrumentModelPublicationFactory.CreateModelID(E1Rx2Browser.EpmsStatisticM2100IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(E1Rx2Browser.EpmsStatisticM2100IsmFarID));
                return;
            }

            E1EpmsG826IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticG826IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticG826IsmFarID));
            E1EpmsM2100IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticM2100IsmNearID), InstrumentModelPublicationFactory.CreateModelID(E1RxBrowser.EpmsStatisticM2100IsmFarID));
        }

        #endregion

        #region IDsnPdhDualRxPresentationModelPublisher Members

        // Second-receiver root browser, read only when IsDualRx is true: by AcquireRxBrowsers, and
        // by both activation hooks for DsnPdhSetupRx2Ctrl.
        public ITFDsnPdhBrowserRx DsnPdhRx2Browser { private get; set; }

        #endregion

        #region IDsnPdhPresentationModelPublisherTxRx Members

        // Assigned only for the UI presentation family, between model-ID activation and
        // deactivation. Other families leave it null.
        public IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; private set; }

        #endregion

        #region IDsnPdhSetupModelProvider Members

        // The Tx and Rx setup IDs and controls are published whenever their direction is present.
        // DsnPdhSetupID and DsnPdhSetupCtrl below point at one of them, chosen by direction.
        public IModelID DsnPdhSetupTxID { get; private set; }
        public IDsnPdhCapabilities DsnPdhCapabilities { get; set; }
        public IDbDsnPdhSetupCtrl DsnPdhSetupTxCtrl { get; private set; }
        public IModelID DsnPdhSetupRxID { get; private set; }
        public IDbDsnPdhSetupCtrl DsnPdhSetupRxCtrl { get; private set; }
        // Set in both activation hooks when IsDualRx is true, and null otherwise.
        public IDbDsnPdhSetupCtrl DsnPdhSetupRx2Ctrl { get; private set; }
        public IModelID DsnPdhSetupID { get; private set; }
        public IDbDsnPdhSetupCtrl DsnPdhSetupCtrl { get; private set; }

        #endregion

        #region IDs1ConfigurationRxModelProvider Members

        public IModelID Ds1ConfigurationRxID { get;  private set; }

        public IDbDs1ConfigurationRxCtrl Ds1ConfigurationRxOperation { get; private set; }

        #endregion

        #region IDs1InjectionRxModelProvider Members

        public IModelID Ds1InjectionRxID { get; private set; }

        public IDbDs1InjectionRxCtrl Ds1InjectionRxOperation { get; private set; }

        #endregion

        #region IFractionalTxE1StatisticModelProvider Members

        // Built from Ds1RxBrowser but published by the Tx model-ID method, for the Ds1 and Ds3Ds1
        // mappings only.
        public IModelID FractionalT1StatisticID { get; private set; }

        #endregion

        #region IDs3ConfigurationRxModelProvider Members

        public IModelID Ds3ConfigurationRxID { get; private set; }

        public IDbDs3ConfigurationRxCtrl Ds3ConfigurationRxOperation { get; private set; }

        #endregion

        #region IE1InjectionRxModelProvider Members

        public IModelID E1InjectionRxID { get; private set; }

        public IDbE1InjectionRxCtrl E1InjectionRxOperation { get; private set; }

        #endregion

        #region IE1ConfigurationRxModelProvider Members

        public IModelID E1ConfigurationRxID { get; private set; }

        public IDbE1ConfigurationRxCtrl E1ConfigurationRxOperation { get; private set; }

        #endregion

        #region IE2ConfigurationRxModelProvider Members

        public IModelID E2ConfigurationRxID { get; private set; }

        public IDbE2ConfigurationRxCtrl E2ConfigurationRxOperation { get; private set; }

        #endregion

        #region IE3ConfigurationRxModelProvider Members

        public IModelID E3ConfigurationRxID { get; private set; }

        public IDbE3ConfigurationRxCtrl E3ConfigurationRxOperation { get; private set; }

        #endregion

        #region IE4ConfigurationRxModelProvider Members

        public IModelID E4ConfigurationRxID { get; private set; }

        public IDbE4ConfigurationRxCtrl E4ConfigurationRxOperation { get; private set; }

        #endregion

        #region IDs1ConfigurationTxModelProvider Members

        public IModelID Ds1ConfigurationTxID { get; private set; }

        public IDbDs1ConfigurationTxCtrl Ds1ConfigurationTxOperation { get; private set; }

        #endregion

        #region IDs3ConfigurationTxModelProvider Members

        public IModelID Ds3ConfigurationTxID { get; private set; }

        public IDbDs3ConfigurationTxCtrl Ds3ConfigurationTxOperation { get; private set; }

        #endregion

        #region IE1ConfigurationTxModelProvider Members

        public IModelID E1ConfigurationTxID { get; private set; }

        public IDbE1ConfigurationTxCtrl E1ConfigurationTxOperation { get; private set; }

        #endregion

        #region IE2ConfigurationTxModelProvider Members

        public IModelID E2ConfigurationTxID { get; private set; }

        public IDbE2ConfigurationTxCtrl E2ConfigurationTxOperation { get; private set; }

        #endregion

        #region IE3ConfigurationTxModelProvider Members

        public IModelID E3ConfigurationTxID { get; private set; }

        public IDbE3ConfigurationTxCtrl E3ConfigurationTxOperation { get; private set; }

        #endregion

        #region IE4ConfigurationTxModelProvider Members

        public IModelID E4ConfigurationTxID { get; private set; }

        public IDbE4ConfigurationTxCtrl E4ConfigurationTxOperation { get; private set; }

        #endregion

        #region IInjectionE1TxModelProvider Members

        public IModelID E1InjectionTxID { get; private set; }

        #endregion

        #region IE2InjectionModelProvider Members

        public IModelID E2InjectionID { get; private set; }

        #endregion

        #region IE3InjectionModelProvider Members

        public IModelID E3InjectionID { get; private set; }

        #endregion

        #region IE4InjectionModelProvider Members

        public IModelID E4InjectionID { get; private set; }

        #endregion

        #region IInjectionE1TxModelProvider Members

        public IDbE1InjectionCtrl E1InjectionTxOperation { get; private set; }

        #endregion

        #region IE2InjectionModelProvider Members

        public IDbE2InjectionCtrl E2InjectionOperation { get; private set; }

        #endregion

        #region IE3InjectionModelProvider Members

        public IDbE3InjectionCtrl E3InjectionOperation { get; private set; }

        #endregion

        #region IE4InjectionModelProvider Members

        public IDbE4InjectionCtrl E4InjectionOperation { get; private set; }

        #endregion

        #region IE1StatisticRxModelProvider Members

        public IModelID E1StatisticRxID { get; private set; }

        public IModelID E1StatisticRx2ID { get; private set; }

        #endregion

        #region IE2StatisticRxModelProvider Members

        public IModelID E2StatisticRxID { get; private set; }

        #endregion

        #region IE3StatisticRxModelProvider Members

        public IModelID E3StatisticRxID { get; private set; }

        #endregion

        #region IE4StatisticRxModelProvider Members

        public IModelID E4StatisticRxID { get; private set; }

        #endregion

        #region IDs1FdlInjectionModelProvider Members

        public IModelID Ds1FdlInjectionID { get; private set; }

        // Published with Ds1FdlInjectionID from the Tx Ds1 browser, for the Ds1 and Ds3Ds1 Tx
        // mappings.
        public IModelID Ds1FdlStatisticTxID { get; private set; }

        public IDbDs1FdlInjectionCtrl Ds1FdlInjectionOperation { get; private set; }

        #endregion

        #region IDs1FdlStatisticRxModelProvider Members

        public IModelID Ds1FdlStatisticRxID { get; private set; }

        #endregion

        #region IGlobalInjectionModelProvider Members

        // Published from GlobalInjectionModelBrowser only when Tx is present, the ID in model-ID
        // activation and the processor in processor activation.
        public IModelID GlobalInjectionID { get; private set; }
        public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; private set; }

        #endregion

        #region IDs1InjectionTxModelProvider Members

        public IModelID Ds1InjectionTxID { get; private set; }

        public IDbDs1InjectionCtrl Ds1InjectionTxOperation { get; private set; }

        #endregion

        #region IDs3InjectionModelProvider Members

        public IModelID Ds3InjectionID { get; private set; }

        public IDbDs3InjectionCtrl Ds3InjectionOperation { get; private set; }

        #endregion

        #region IDs3StatisticRxModelProvider Members

        public IModelID Ds3StatisticRxID { get; private set; }

        public IModelID Ds3StatisticRx2ID { get; private set; }

        #endregion

        #region IDs1StatisticRxModelProvider Members

        public IModelID Ds1StatisticRxID { get; private set; }

        public IModelID Ds1StatisticRx2ID { get; private set; }

        #endregion

        #region IDs3FeacStatisticRxModelProvider Members

        public IModelID Ds3FeacStatisticRxID { get; private set; }

        #endregion

        #region IDs3FeacInjectionModelProvider Members

        public IModelID Ds3FeacInjectionTxID { get; private set; }

        public IDbDs3FeacInjectionCtrl Ds3FeacInjectionOperation { get; private set; }

        #endregion

        #region IE1FractionalStatisticRxModelProvider Members

        // Built from E1RxBrowser in the Tx model-ID method for each mapping with an E1 layer: E1,
        // Ds3E1, E3E2E1 and E4E3E2E1.
        public IModelID FractionalE1StatisticID { get; private set; }

        #endregion

        #region IFractionalT1E1SettingsModelProvider Members

        // Published for every direction in the activation hooks and cleared in the deactivation
        // hooks, independent of the layer mapping.
        public IModelID FractionalT1E1SettingsID { get; private set; }

        public IDbFractionalT1E1SettingsProcessor FractionalT1E1SettingsOperation { get; private set; }

        #endregion

        #region IDs1LoopcodeStatisticTxModelProvider Members

        public IModelID Ds1LoopcodeStatisticTxID { get; private set; }

        #endregion

        #region IDsnPdhPersistentSettingsModelProvider Members

        // Published only when UseDsnPdhPersistentSettings or IsDualRx is true, with the operation
        // below under the same condition.
        public IModelID DsnPdhPersistentSettingsID { get; private set; }

        public IDbDsnPdhPersistentSettingsCtrl DsnPdhPersistentSettingsOperation { get; private set; }

        #endregion

        #region IDs1LoopcodeInjectionRxModelProvider Members

        // Published only for the Ds1 Rx mapping, like Ds1LoopcodeStatisticRxID.
        public IModelID Ds1LoopcodeInjectionRxID { get; private set; }

        public IDbDs1LoopcodeInjectionRxCtrl Ds1LoopcodeInjectionRxOperation { get; private set; }

        #endregion

        #region IDs1LoopcodeStatisticRxModelProvider Members

        public IModelID Ds1LoopcodeStatisticRxID { get; private set; }

        #endregion

        #region IE4SinglePortEpmsModelProvider Members

        // Each single-port provider holds the near and far model IDs built by its layer's helper.
        // UnpublishDsnPdhRxModelIDs resets them to null.
        public ISinglePortEpmsAppControlModelProvider E4EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider E4EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IE3E4SinglePortEpmsModelProvider Members

        public ISinglePortEpmsAppControlModelProvider E3EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider E3EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IE2SinglePortEpmsModelProvider Members

        public ISinglePortEpmsAppControlModelProvider E2EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider E2EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IE1SinglePortEpmsModelProvider Members

        public ISinglePortEpmsAppControlModelProvider E1EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider E1EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IDs3SinglePortEpmsModelProvider Members

        public ISinglePortEpmsAppControlModelProvider Ds3EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider Ds3EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IDs1SinglePortEpmsModelProvider Members

        public ISinglePortEpmsAppControlModelProvider Ds1EpmsG826IsmModelProvider { get; private set; }

        public ISinglePortEpmsAppControlModelProvider Ds1EpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IDs3DualPortEpmsModelProvider Members

        // Dual-port providers exist only for Ds3, Ds1 and E1 and are set only when IsDualRx is
        // true. Each holds the near and far IDs of both receivers.
        public IDualPortEpmsAppControlModelProvider Ds3DualPortEpmsG826IsmModelProvider { get; private set; }

        public IDualPortEpmsAppControlModelProvider Ds3DualPortEpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IDs1DualPortEpmsModelProvider Members

        public IDualPortEpmsAppControlModelProvider Ds1DualPortEpmsG826IsmModelProvider { get; private set; }

        public IDualPortEpmsAppControlModelProvider Ds1DualPortEpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IE1DualPortEpmsModelProvider Members

        public IDualPortEpmsAppControlModelProvider E1DualPortEpmsG826IsmModelProvider { get; private set; }

        public IDualPortEpmsAppControlModelProvider E1DualPortEpmsM2100IsmModelProvider { get; private set; }

        #endregion

        #region IDsnPdhPresentationModelPublisher Members

        // Returns this instance, which already implements
        // IDs0FractionalConfigurationReportModelProvider, so consumers of the report provider see
        // the same published properties as every other interface.
        public IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider
        {
            get { return this; }
        }

        // Same for the E0 report interface: the publisher returns itself rather than a separate
        // object.
        public IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider
        {
            get { return this; }
        }

        #endregion
    }
}
