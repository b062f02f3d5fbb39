/*
 * Publishes the model IDs and controller objects of a SONET/SDH test feature on properties that
 * views and model providers read. Which parts exist depends on DirectionConfiguration:
 * transmit-side work runs unless it is RxOnly, and receive-side work runs unless it is TxOnly. The
 * overridden lifecycle hooks come in pairs. The acquire hook takes sub-browsers from the injected
 * Tx and Rx browsers, and the activate hooks turn those browsers into model IDs and controllers.
 * The deactivate and cleanup hooks null them again. Lower-order path items are handled separately
 * by the public Setup, Publish, Unpublish and Cleanup methods. These branch on LoType: Tu3 uses
 * the Tu3 browsers, any other type except None uses the regular Lo browsers, and None publishes no
 * Lo path items. Each step reads browsers stored by the step before it, so the injected browsers
 * must be set before acquisition, and each Setup method must run before its matching Publish
 * methods.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Holds no logic beyond copying values between browsers and properties. Outside code reads the
    /// public getters, while almost all setters are private and are filled by the hooks and the
    /// Publish methods. Members of IApsViewTxModelProvider and IApsViewRxModelProvider are
    /// implemented explicitly. They return the m_aps fields rather than the public list properties.
    /// </summary>
    public sealed class SonetSdhPresentationModelPublisher : ApplicationCoreFeaturePresentationModelPublisher, ISonetSdhModelPublisherTxRx,
        IOhSdhViewModelProvider, IOhSonetViewModelProvider
                                                     , IHopAlarmsErrorsZoomInModelProvider
                                                     , ILopAlarmsErrorsZoomInModelProvider
    {
        /// <summary>
        /// Only forwards to the base class. Every browser, ID and controller stays null until the
        /// injected properties are set and the hooks or Publish methods run.
        /// </summary>
        public SonetSdhPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {

        }

        /// <summary>
        /// Nothing to prepare before initialization for this feature.
        /// </summary>
        protected override void OnAppCoreFeaturePreInitialize()
        {
        }
        /// <summary>
        /// Reads SonetSdhTxBrowser and SonetSdhRxBrowser, so these must be injected first. Lo
        /// browsers are not taken here; SetupTx/RxSonetSdhAndLopTypeChangeModels take them once the
        /// LoType is known.
        /// </summary>
        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
            // The Tx block runs for TxOnly and for any combined configuration, and is skipped only
            // for RxOnly.
            if (IsTxPresent())
            {
                // The order matters because each later line reads a browser stored one or two
                // lines earlier. For example, RsTxBrowser comes from RsMsTxBrowser, so swapping
                // these two lines would dereference a null browser.
                RsMsTxBrowser = SonetSdhTxBrowser.RsMs;
                RsTxBrowser = RsMsTxBrowser.Rs;
                MsTxBrowser = RsMsTxBrowser.Ms;
                HoTxBrowser = SonetSdhTxBrowser.Ho;
                HoFgTxBrowser = HoTxBrowser.Fg;
                HoOhGroupTxBrowser = HoTxBrowser.OhGroup;
                HoTcmTxBrowser = HoTxBrowser.Tcm;
            }

            // The Rx block runs unless the configuration is TxOnly. No OH group browser is kept on
            // the receive side.
            if (IsRxPresent())
            {
                // Same chained order as the Tx block: RsRxBrowser and MsRxBrowser both depend on
                // RsMsRxBrowser, and the Fg and Tcm browsers depend on HoRxBrowser.
                RsMsRxBrowser = SonetSdhRxBrowser.RsMs;
                RsRxBrowser = RsMsRxBrowser.Rs;
                MsRxBrowser = RsMsRxBrowser.Ms;
                HoRxBrowser = SonetSdhRxBrowser.Ho;
                HoFgRxBrowser = HoRxBrowser.Fg;
                HoTcmRxBrowser = HoRxBrowser.Tcm;
            }
        }
        /// <summary>
        /// Uses the same direction tests as acquisition. If DirectionConfiguration is unchanged in
        /// between, it clears exactly the browsers that acquisition set. The Lo browsers are
        /// cleared by the two Cleanup methods, not here.
        /// </summary>
        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
            if (IsTxPresent())
            {
                RsMsTxBrowser = null;
                RsTxBrowser = null;
                MsTxBrowser = null;
                HoTxBrowser = null;
                HoFgTxBrowser = null;
                HoOhGroupTxBrowser = null;
                HoTcmTxBrowser = null;
            }

            if (IsRxPresent())
            {
                RsMsRxBrowser = null;
                RsRxBrowser = null;
                MsRxBrowser = null;
                HoRxBrowser = null;
                HoFgRxBrowser = null;
                HoTcmRxBrowser = null;
            }

        }

        /// <summary>
        /// Converts browser-supplied identifiers into published model IDs. Instrument items go
        /// through InstrumentModelPublicationFactory, and the client-side settings IDs from
        /// SonetSdhModelBrowser go through ClientModelPublicationFactory. It relies on the browsers
        /// stored during acquisition, so that hook has to run first.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // Created regardless of direction, so SonetSdhModelBrowser must be set even for a
            // single-direction configuration.
            OhSettingsID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.OhSettingsID);
            if (IsRxPresent())
            {
                RsInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(RsRxBrowser.RsInjectionID);
                RsStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(RsRxBrowser.RsStatisticID);
                MsStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.MsStatisticID);
                HopInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.InjectionID);
                HopStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.StatisticID);
                HopTcmInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmRxBrowser.TcmInjectionID);
                HopTcmStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmRxBrowser.TcmStatisticID);
                HopOhStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.OhStatisticID);
                SonetSdhSetupRxID = InstrumentModelPublicationFactory.CreateModelID(SonetSdhRxBrowser.SetupID);
                HopTcmConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmRxBrowser.TcmConfigurationID);
                m_apsMsOhInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.MsOhInjectionID);
                // Only the first entry of the MS OH statistic list feeds the APS Rx view. The full
                // per-section list is built later by PublishRxSonetSdhAndLopTypeChangeModelIDs.
                m_apsMsOhStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.MsOhStatisticID[0]);
                PointerAdjustStatisticHoRxId = InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.PtrAdjStatisticID);
                RsTraceLabelPaddingSettingsRxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.RsTraceLabelPaddingSettingsRxID);
                HopTraceLabelPaddingSettingsRxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.HopTraceLabelPaddingSettingsRxID);
                LopTraceLabelPaddingSettingsRxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.LopTraceLabelPaddingSettingsRxID);
                HopTcmTraceLabelPaddingSettingsRxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.HopTcmTraceLabelPaddingSettingsRxID);
                LopTcmTraceLabelPaddingSettingsRxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.LopTcmTraceLabelPaddingSettingsRxID);
                // The section (RS) EPMS provider gets only a near-end ID, with null passed for the
                // far end. The line (MS) and HOP providers below get both near and far IDs.
                SectionRsEpmsG829IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(RsRxBrowser.EpmsStatisticG829IsmNearID), null);
                LineMsEpmsG829IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.EpmsStatisticG829IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.EpmsStatisticG829IsmFarID));
                LineMsEpmsM2101IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.EpmsStatisticM2101IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(MsRxBrowser.EpmsStatisticM2101IsmFarID));
                HopEpmsG828IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.EpmsStatisticG828IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.EpmsStatisticG828IsmFarID));
                HopEpmsM2101IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.EpmsStatisticM2101IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.EpmsStatisticM2101IsmFarID));
            }
            if (IsTxPresent())
            {
                SonetSdhSetupTxID = InstrumentModelPublicationFactory.CreateModelID(SonetSdhTxBrowser.SetupID);
                GlobalInjectionID = ClientModelPublicationFactory.CreateModelID(GlobalInjectionModelBrowser.GlobalInjectionID);
                HoOhGroupInjectionID = InstrumentModelPublicationFactory.CreateModelID(HoOhGroupTxBrowser.OhGroupInjectionID);
                RsMsMsOhGroupStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(MsTxBrowser.MsOhGroupStatisticTxID);
                RsMsRsOhGroupStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(RsTxBrowser.RsOhGroupStatisticTxID);
                HopOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.OhInjectionID);
                RsInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(RsTxBrowser.RsInjectionID);
                HopInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.InjectionID);
                HopOhInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.OhInjectionID);
                HopTcmInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmTxBrowser.TcmInjectionID);
                HopTcmConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmTxBrowser.TcmConfigurationID);
                // The HOP TCM configuration operation is stored under three properties, and its ID
                // under two. Callers going through different interfaces therefore reach the same
                // object.
                HopTcmConfigurationTxOperation = HoTcmTxBrowser.TcmConfigurationOperation;
                TcmConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmTxBrowser.TcmConfigurationID);
                TcmConfigurationTxCtrl = HoTcmTxBrowser.TcmConfigurationOperation;
                HopTcmConfigurationTxCtrl = HoTcmTxBrowser.TcmConfigurationOperation;
                // Indexes the MS OH injection list at 0. This single ID is what
                // IApsViewTxModelProvider.MsOhInjectionID returns.
                m_apsOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(MsTxBrowser.MsOhInjectionID[0]);
                RsTraceLabelPaddingSettingsTxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.RsTraceLabelPaddingSettingsTxID);
                HopTraceLabelPaddingSettingsTxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.HopTraceLabelPaddingSettingsTxID);
                LopTraceLabelPaddingSettingsTxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.LopTraceLabelPaddingSettingsTxID);
                HopTcmTraceLabelPaddingSettingsTxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.HopTcmTraceLabelPaddingSettingsTxID);
                LopTcmTraceLabelPaddingSettingsTxID = ClientModelPublicationFactory.CreateModelID(SonetSdhModelBrowser.LopTcmTraceLabelPaddingSettingsTxID);
                // These pointer-adjust IDs are created again by
                // PublishTxSonetSdhAndLopTypeChangeModelIDs from the same browser.
                PtrInjectionHoId = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.PtrAdjInjectionID);
                PtrStatisticHoId = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.PtrAdjStatisticID);
            }
            // Chooses one setup ID for all configurations. RxOnly takes the Rx setup, and both
            // TxOnly and a combined configuration take the Tx setup. In a combined setup this
            // equals SonetSdhSetupTxID, while SonetSdhSetupRxID still holds the Rx one.
            SonetSdhSetupID = DirectionConfiguration == DirectionConfiguration.RxOnly ? InstrumentModelPublicationFactory.CreateModelID(SonetSdhRxBrowser.SetupID)
                                                                                            : InstrumentModelPublicationFactory.CreateModelID(SonetSdhTxBrowser.SetupID);
        }

        /// <summary>
        /// The controller-side counterpart of the model-ID hook. It uses the same direction blocks
        /// and the same browsers, and ends by connecting the globalization dependencies.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            // Like OhSettingsID, this is assigned for every direction configuration.
            OhSettingsOperation = SonetSdhModelBrowser.OhSettingsProcessor;
            if (IsRxPresent())
            {
                RsInjectionRxOperation = RsRxBrowser.RsInjectionOperation;
                HopInjectionRxOperation = HoFgRxBrowser.InjectionOperation;
                HopTcmInjectionRxOperation = HoTcmRxBrowser.TcmInjectionOperation;
                SonetSdhSetupRxCtrl = SonetSdhRxBrowser.Setup;
                HopTcmConfigurationRxOperation = HoTcmRxBrowser.TcmConfigurationOperation;
                m_apsMsOhInjectionRxOperation = MsRxBrowser.MsOhInjectionOperation;
                RsTraceLabelPaddingSettingsRxOperation = SonetSdhModelBrowser.RsTraceLabelPaddingSettingsRxOperation;
                HopTraceLabelPaddingSettingsRxOperation = SonetSdhModelBrowser.HopTraceLabelPaddingSettingsRxOperation;
                LopTraceLabelPaddingSettingsRxOperation = SonetSdhModelBrowser.LopTraceLabelPaddingSettingsRxOperation;
                HopTcmTraceLabelPaddingSettingsRxOperation = SonetSdhModelBrowser.HopTcmTraceLabelPaddingSettingsRxOperation;
                LopTcmTraceLabelPaddingSettingsRxOperation = SonetSdhModelBrowser.LopTcmTraceLabelPaddingSettingsRxOperation;
            }
            if (IsTxPresent())
            {
                // GlobalInjectionModelBrowser is read only on the Tx path, so it must be injected
                // whenever Tx is present.
                GlobalInjectionOperation = GlobalInjectionModelBrowser.GlobalInjectionProcessor;
                HopOhInjectionOperation = HoFgTxBrowser.OhInjectionOperation;
                HopOhGroupInjectionOperation = HoTxBrowser.OhGroup.OhGroupInjectionOperation;
                RsInjectionTxOperation = RsTxBrowser.RsInjectionOperation;
                HopInjectionTxOperation = HoFgTxBrowser.InjectionOperation;
                HopOhInjectionTxOperation = HoFgTxBrowser.OhInjectionOperation;
                HopTcmInjectionTxOperation = HoTcmTxBrowser.TcmInjectionOperation;
                HopTcmConfigurationTxOperation = HoTcmTxBrowser.TcmConfigurationOperation;
                SonetSdhSetupTxCtrl = SonetSdhTxBrowser.Setup;
                TcmConfigurationTxCtrl = HoTcmTxBrowser.TcmConfigurationOperation;
                HopTcmConfigurationTxCtrl = HoTcmTxBrowser.TcmConfigurationOperation;
                // As with the ID at 131, only the first MS OH injection operation is kept for the
                // APS Tx view. The per-section list is assigned in
                // PublishTxSonetSdhAndLopTypeChangeModelProcessors.
                m_apsMsOhInjectionOperation = MsTxBrowser.MsOhInjectionOperation[0];
                RsTraceLabelPaddingSettingsTxOperation = SonetSdhModelBrowser.RsTraceLabelPaddingSettingsTxOperation;
                HopTraceLabelPaddingSettingsTxOperation = SonetSdhModelBrowser.HopTraceLabelPaddingSettingsTxOperation;
                LopTraceLabelPaddingSettingsTxOperation = SonetSdhModelBrowser.LopTraceLabelPaddingSettingsTxOperation;
                HopTcmTraceLabelPaddingSettingsTxOperation = SonetSdhModelBrowser.HopTcmTraceLabelPaddingSettingsTxOperation;
                LopTcmTraceLabelPaddingSettingsTxOperation = SonetSdhModelBrowser.LopTcmTraceLabelPaddingSettingsTxOperation;
                PtrInjectionHoOperation = HoFgTxBrowser.PtrAdjInjectionOperation;
            }
            // Follows the same rule as SonetSdhSetupID, so the combined ID and controller come
            // from the same side.
            SonetSdhSetupCtrl = DirectionConfiguration == DirectionConfiguration.RxOnly ? SonetSdhRxBrowser.Setup : SonetSdhTxBrowser.Setup;
            // ApplicationGlobalizationModelBrowser is read in every activation, so it must be
            // injected before this hook runs.
            DbApplicationGlobalizationOperation = ApplicationGlobalizationModelBrowser.ApplicationGlobalizationProcessor;
            // Runs last, so the provider is handed this publisher only after all the controllers
            // above have been assigned. The processor deactivation hook undoes it with
            // DisconnectModels.
            SonetSdhModelBrowser.GlobalizationProcessorDependenciesProvider.ConnectModels(this);

        }
        /// <summary>
        /// Clears IDs without checking direction. Nulling a property that was never set is
        /// harmless, so the same code serves every configuration. It also clears the per-section
        /// RS/MS OH lists built by the Publish methods.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            OhSettingsID = null;
            GlobalInjectionID = null;
            SonetSdhSetupTxID = null;
            HopOhStatisticRxID = null;
            RsOhStatisticRxID = null;			
			MsOhStatisticRxID = null;
            RsOhInjectionID = null;
            MsOhInjectionID = null;
            HopOhInjectionID = null;
            RsInjectionTxID = null;
            HopInjectionTxID = null;
            HopOhInjectionTxID = null;
            HopTcmInjectionTxID = null;
            RsInjectionRxID = null;
            RsStatisticRxID = null;
			MsStatisticRxID = null;
            HopStatisticRxID = null;
            HopInjectionRxID = null;
            HopTcmInjectionRxID = null;
            SonetSdhSetupID = null;
            HopTcmConfigurationTxID = null;
            SonetSdhSetupRxID = null;
            HopTcmConfigurationRxID = null;
            HopTcmStatisticRxID = null;
            TcmConfigurationTxID = null;
            m_apsMsOhInjectionRxID = null;
            m_apsMsOhStatisticRxID = null;
            m_apsOhInjectionID = null;
            LineMsEpmsG829IsmModelProvider = null;
            LineMsEpmsM2101IsmModelProvider = null;
            HopEpmsG828IsmModelProvider = null;
            HopEpmsM2101IsmModelProvider = null;
        }
        /// <summary>
        /// Clears controllers and disconnects the globalization dependency provider that the
        /// processor activation hook connected.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            OhSettingsOperation = null;
            SonetSdhModelBrowser.GlobalizationProcessorDependenciesProvider.DisconnectModels();
            GlobalInjectionOperation = null;
            DbApplicationGlobalizationOperation = null;
            HopOhInjectionOperation = null;
            HopOhGroupInjectionOperation = null;
            RsInjectionTxOperation = null;
            HopInjectionTxOperation = null;
            HopOhInjectionTxOperation = null;
            HopTcmInjectionTxOperation = null;
            RsInjectionRxOperation = null;
            HopInjectionRxOperation = null;
            HopTcmInjectionRxOperation = null;
            SonetSdhSetupCtrl = null;
            HopTcmConfigurationTxOperation = null;
            SonetSdhSetupRxCtrl = null;
            HopTcmConfigurationRxOperation = null;
            SonetSdhSetupTxCtrl = null;
            TcmConfigurationTxCtrl = null;
            HopTcmConfigurationTxCtrl = null;

            m_apsMsOhInjectionRxOperation = null;
            m_apsMsOhInjectionOperation = null;
        }

        /// <summary>
        /// Returns true for TxOnly and for every value other than RxOnly.
        /// </summary>
        private bool IsTxPresent()
        {
            return !(DirectionConfiguration == DirectionConfiguration.RxOnly);
        }
        /// <summary>
        /// Returns true for RxOnly and for every value other than TxOnly. With a combined
        /// configuration, both helpers return true.
        /// </summary>
        private bool IsRxPresent()
        {
            return !(DirectionConfiguration == DirectionConfiguration.TxOnly);
        }

        /// <summary>
        /// Injected from outside, with a public setter and a private getter. Acquisition and
        /// SetupTxSonetSdhAndLopTypeChangeModels read it, so it must be set before either runs.
        /// </summary>
        public ITFSonetSdhBrowserTx SonetSdhTxBrowser { private get; set; }
        public ITFSonetSdhBrowserRx SonetSdhRxBrowser { private get; set; }

        /// <summary>
        /// Private cache of sub-browsers. The Rs, Ms and Ho entries are filled by acquisition. The
        /// Lo, Tu3 and Lo TCM entries are filled by the Setup methods for the current LoType.
        /// </summary>
        private ITARsMsBrowserTx RsMsTxBrowser { get; set; }
        private ITARsTx RsTxBrowser { get; set; }
        private ITAMsTx MsTxBrowser { get; set; }
        private ITAHoBrowserTx HoTxBrowser { get; set; }
        private ITAFgHoTx HoFgTxBrowser { get; set; }
        private ITAHoOhGroup HoOhGroupTxBrowser { get; set; }
        private ITATcmHoTx HoTcmTxBrowser { get; set; }
        private ITALoBrowserTx LoTxBrowser { get; set; }
        private ITATu3OhGroup Tu3OhGroupTxBrowser { get; set; }
        private ITAFgTu3Tx FgTu3TxBrowser { get; set; }
        private ITATcmLoTx LoTcmTxBrowser { get; set; }
        private ITAFgLoTx LoFgTxBrowser { get; set; }
        private ITALopOhGroup LoOhGroupTxBrowser { get; set; }
        private ITARsMsBrowserRx RsMsRxBrowser { get; set; }
        private ITARsRx RsRxBrowser { get; set; }
        private ITAMsRx MsRxBrowser { get; set; }
        private ITAHoBrowserRx HoRxBrowser { get; set; }
        private ITALoBrowserRx LoRxBrowser { get; set; }
        private ITATcmLoRx LoTcmRxBrowser { get; set; }
        private ITAHoRx HoFgRxBrowser { get; set; }
        private ITATcmHoRx HoTcmRxBrowser { get; set; }
        private ITATu3Rx LoFgTu3RxBrowser { get; set; }
        private ITALoRx LoFgRxBrowser { get; set; }


        /// <summary>
        /// Called with the current adaptive content before the Tx Publish methods, which read the
        /// browsers stored here.
        /// </summary>
        public void SetupTxSonetSdhAndLopTypeChangeModels(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            LoTxBrowser = SonetSdhTxBrowser.Lo;
            // The Lo TCM browser is taken for every LoType, None included. The later
            // LoTcmTxBrowser null checks therefore depend on this browser, not on the type.
            LoTcmTxBrowser = LoTxBrowser.Tcm;
            // Tu3 fills only the Tu3 OH group and FgTu3 browsers. Any other non-None type fills
            // only LoFg and LoOhGroup. Fields of the other branch are not reset here, which is why
            // the Cleanup method clears all six.
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                Tu3OhGroupTxBrowser = LoTxBrowser.Tu3OhGroup;
                FgTu3TxBrowser = LoTxBrowser.FgTu3;
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                LoFgTxBrowser = LoTxBrowser.Fg;
                LoOhGroupTxBrowser = LoTxBrowser.OhGroup;
            }
        }
        /// <summary>
        /// Clears every Tx Lo browser whatever LoType was used, so the next Setup starts without
        /// browsers from the previous type.
        /// </summary>
        public void CleanupTxSonetSdhAndLopTypeChangeModels()
        {
            LoTxBrowser = null;
            Tu3OhGroupTxBrowser = null;
            FgTu3TxBrowser = null;
            LoTcmTxBrowser = null;
            LoFgTxBrowser = null;
            LoOhGroupTxBrowser = null;
        }
        /// <summary>
        /// Mirrors the Tx setup for receive. Tu3 stores LoFgTu3RxBrowser, other non-None types
        /// store LoFgRxBrowser, and the TCM browser is taken for every type.
        /// </summary>
        public void SetupRxSonetSdhAndLopTypeChangeModels(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            LoRxBrowser = SonetSdhRxBrowser.Lo;
            LoTcmRxBrowser = LoRxBrowser.Tcm;
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                LoFgTu3RxBrowser = LoRxBrowser.FgTu3;
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                LoFgRxBrowser = LoRxBrowser.Fg;
            }
        }
        /// <summary>
        /// Clears all four Rx Lo browsers regardless of which branch filled them.
        /// </summary>
        public void CleanupRxSonetSdhAndLopTypeChangeModels()
        {
            LoRxBrowser = null;
            LoTcmRxBrowser = null;
            LoFgTu3RxBrowser = null;
            LoFgRxBrowser = null;
        }

        /// <summary>
        /// Needs acquisition and SetupTxSonetSdhAndLopTypeChangeModels to have run, since it reads
        /// both Rs/Ms/Ho and Lo browsers.
        /// </summary>
        public void PublishTxSonetSdhAndLopTypeChangeModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            var rsOhInjectionID = RsTxBrowser.RsOhInjectionID;
            var msOhInjectionID = MsTxBrowser.MsOhInjectionID;
            var rsOhInjectionModelIDs = new List<IModelID>();
            var msOhInjectionModelIDs = new List<IModelID>();
            // The loop count comes from the RS list, and the MS list is read at the same index.
            // The MS list must hold at least as many entries as the RS list; extra MS entries are
            // not published. For example, 4 RS entries produce indices 0 to 3 in both result
            // lists.
            for (int sectionIndex = 0; sectionIndex < rsOhInjectionID.Count; ++sectionIndex)
            {
                rsOhInjectionModelIDs.Add(InstrumentModelPublicationFactory.CreateModelID(rsOhInjectionID[sectionIndex]));
                msOhInjectionModelIDs.Add(InstrumentModelPublicationFactory.CreateModelID(msOhInjectionID[sectionIndex]));
            }
            // The lists are assigned only after they are fully built, so a reader never sees a
            // partly filled list.
            RsOhInjectionID = rsOhInjectionModelIDs;
            MsOhInjectionID = msOhInjectionModelIDs;

            RsInjectionID = InstrumentModelPublicationFactory.CreateModelID(RsTxBrowser.RsInjectionID);
            MsInjectionID = InstrumentModelPublicationFactory.CreateModelID(MsTxBrowser.MsInjectionID);
            HopInjectionID = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.InjectionID);
            // Replaces the pointer-adjust IDs created during model-ID activation with new IDs from
            // the same HOP Fg browser.
            PtrInjectionHoId = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.PtrAdjInjectionID);
            PtrStatisticHoId = InstrumentModelPublicationFactory.CreateModelID(HoFgTxBrowser.PtrAdjStatisticID);

            // Tu3 takes every Lo ID from the FgTu3 and Tu3 OH group browsers. Here
            // LopOhInjectionID and LopOhInjectionTxID share one source, and LopInjectionTxID and
            // LopTu3InjectionID share another.
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                LopTcmConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmTxBrowser.TcmConfigurationID);
                LoOhGroupTu3InjectionID = InstrumentModelPublicationFactory.CreateModelID(Tu3OhGroupTxBrowser.OhGroupInjectionID);
                LopOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.OhInjectionID);
                LopInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.InjectionID);
                LopOhInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.OhInjectionID);
                LopTu3InjectionID = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.InjectionID);
                PtrInjectionLoId = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.PtrAdjInjectionID);
                PtrStatisticLoId = InstrumentModelPublicationFactory.CreateModelID(FgTu3TxBrowser.PtrAdjStatisticID);
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                // Runs for any LoType other than Tu3 and None, using the regular Lo Fg and OH
                // group browsers. For None, neither branch runs and the Lo IDs keep their earlier
                // values, which are null after an Unpublish.
                LopTcmConfigurationTxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmTxBrowser.TcmConfigurationID);
                LopInjectionID = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.InjectionID);
                LoOhGroupInjectionID = InstrumentModelPublicationFactory.CreateModelID(LoOhGroupTxBrowser.OhGroupInjectionID);
                LopOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.OhInjectionID);
                LopInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.InjectionID);
                LopOhInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.OhInjectionID);
                PtrInjectionLoId = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.PtrAdjInjectionID);
                PtrStatisticLoId = InstrumentModelPublicationFactory.CreateModelID(LoFgTxBrowser.PtrAdjStatisticID);
            }

            // Depends only on whether SetupTx obtained a TCM browser, not on LoType. It can
            // therefore also publish the Lo TCM injection ID when LoType is None.
            if (LoTcmTxBrowser != null)
            {
                LopTcmInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmTxBrowser.TcmInjectionID);
            }
        }

        /// <summary>
        /// Assigns the RS, MS and HOP controllers, then connects the global dependency providers,
        /// passing this publisher. Which Lo providers get connected depends on LoType and on the
        /// TCM browser. UnpublishTxSonetSdhAndLopTypeChangeProcessors checks IsConnected for
        /// exactly those.
        /// </summary>
        public void PublishTxSonetSdhAndLopTypeChangeModelProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            RsOhInjectionOperation = RsTxBrowser.RsOhInjectionOperation;
            RsOhGroupInjectionOperation = RsTxBrowser.OhGroupInjectionOperation;
            MsOhInjectionOperation = MsTxBrowser.MsOhInjectionOperation;
            MsOhGroupInjectionOperation = MsTxBrowser.MsOhGroupInjectionOperation;
            RsInjectionOperation = RsTxBrowser.RsInjectionOperation;
            MsInjectionOperation = MsTxBrowser.MsInjectionOperation;
            HopInjectionOperation = HoFgTxBrowser.InjectionOperation;
            PtrInjectionHoOperation = HoFgTxBrowser.PtrAdjInjectionOperation;
            // These four providers are connected on every call. The Unpublish method therefore
            // disconnects them without an IsConnected check.
            SonetSdhModelBrowser.GlobalHopInjectionProcessorDependenciesProvider.ConnectModels(this);
            SonetSdhModelBrowser.GlobalHopTcmInjectionProcessorDependenciesProvider.ConnectModels(this);
            SonetSdhModelBrowser.GlobalRsInjectionProcessorDependenciesProvider.ConnectModels(this);
            SonetSdhModelBrowser.GlobalMsInjectionProcessorDependenciesProvider.ConnectModels(this);
            // Tu3 fills the Tu3-typed Lop controllers and connects the Tu3 injection provider. The
            // Lp-typed controllers set by the other branch stay untouched.
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                LopTcmConfigurationTxOperation = LoTcmTxBrowser.TcmConfigurationOperation;
                LopTu3OhInjectionOperation = FgTu3TxBrowser.OhInjectionOperation;
                LopTu3OhGroupInjectionOperation = LoTxBrowser.Tu3OhGroup.OhGroupInjectionOperation;
                LopTu3InjectionTxOperation = FgTu3TxBrowser.InjectionOperation;
                LopTu3OhInjectionTxOperation = FgTu3TxBrowser.OhInjectionOperation;
                LopTu3InjectionOperation = FgTu3TxBrowser.InjectionOperation;
                PtrInjectionLoOperation = FgTu3TxBrowser.PtrAdjInjectionOperation;				
                SonetSdhModelBrowser.GlobalLopTu3InjectionProcessorDependenciesProvider.ConnectModels(this);
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                // For non-Tu3, non-None types, it fills the Lp-typed controllers and connects the
                // Lop injection provider.
                LopTcmConfigurationTxOperation = LoTcmTxBrowser.TcmConfigurationOperation;
                LopInjectionOperation = LoFgTxBrowser.InjectionOperation;
                LopOhInjectionOperation = LoFgTxBrowser.OhInjectionOperation;
                LopOhGroupInjectionOperation = LoTxBrowser.OhGroup.OhGroupInjectionOperation;
                LopInjectionTxOperation = LoFgTxBrowser.InjectionOperation;
                LopOhInjectionTxOperation = LoFgTxBrowser.OhInjectionOperation;
                PtrInjectionLoOperation = LoFgTxBrowser.PtrAdjInjectionOperation;                
                SonetSdhModelBrowser.GlobalLopInjectionProcessorDependenciesProvider.ConnectModels(this);
            }
            else
            {
                // With LoType None, only these two controllers are cleared. The other Lo
                // controllers keep whatever an earlier call left, which is null after an
                // Unpublish.
                LopInjectionOperation = null;
                PtrInjectionLoOperation = null;
            }
            // As with the IDs, the Lo TCM controller and its provider follow the presence of the
            // TCM browser, not LoType.
            if (LoTcmTxBrowser != null)
            {
                LopTcmInjectionTxOperation = LoTcmTxBrowser.TcmInjectionOperation;
                SonetSdhModelBrowser.GlobalLopTcmInjectionProcessorDependenciesProvider.ConnectModels(this);
            }
        }

        /// <summary>
        /// Clears the IDs set by PublishTxSonetSdhAndLopTypeChangeModelIDs, including the HOP
        /// pointer-adjust IDs. The HOP injection ID set during model-ID activation is not affected.
        /// </summary>
        public void UnpublishTxSonetSdhAndLopTypeChangeModelIDs()
        {
            RsOhInjectionID = null;
            MsOhInjectionID = null;
            RsInjectionID = null;
            MsInjectionID = null;
            HopInjectionID = null;
            LopInjectionID = null;
            LopInjectionTxID = null;
            LopOhInjectionTxID = null;
            LopTcmInjectionTxID = null;
            LopOhInjectionID = null;
            LopTu3InjectionID = null;
            LoOhGroupInjectionID = null;
            LoOhGroupTu3InjectionID = null;
            RsOhInjectionID = null;
            RsOhInjectionID = null;
            LopTcmConfigurationTxID = null;
            PtrInjectionLoId = null;
            PtrStatisticLoId = null;
            PtrInjectionHoId = null;
            PtrStatisticHoId = null;
        }
        /// <summary>
        /// The Lop, Lop TCM and Tu3 providers are checked with IsConnected first, because the
        /// Publish method connects each of them only for some LoType values or when a TCM browser
        /// exists.
        /// </summary>
        public void UnpublishTxSonetSdhAndLopTypeChangeProcessors()
        {
            if (SonetSdhModelBrowser.GlobalLopInjectionProcessorDependenciesProvider.IsConnected)
            {
                SonetSdhModelBrowser.GlobalLopInjectionProcessorDependenciesProvider.DisconnectModels();
                SonetSdhModelBrowser.GlobalLopTcmInjectionProcessorDependenciesProvider.DisconnectModels();
            }
            if (SonetSdhModelBrowser.GlobalLopTcmInjectionProcessorDependenciesProvider.IsConnected)
            {
                SonetSdhModelBrowser.GlobalLopTcmInjectionProcessorDependenciesProvider.DisconnectModels();
            }
            if (SonetSdhModelBrowser.GlobalLopTu3InjectionProcessorDependenciesProvider.IsConnected)
            {
                SonetSdhModelBrowser.GlobalLopTu3InjectionProcessorDependenciesProvider.DisconnectModels();
            }
            // These four are connected on every PublishTx processors call, so they are
            // disconnected here without a check.
            SonetSdhModelBrowser.GlobalHopInjectionProcessorDependenciesProvider.DisconnectModels();
            SonetSdhModelBrowser.GlobalHopTcmInjectionProcessorDependenciesProvider.DisconnectModels();
            SonetSdhModelBrowser.GlobalRsInjectionProcessorDependenciesProvider.DisconnectModels();
            SonetSdhModelBrowser.GlobalMsInjectionProcessorDependenciesProvider.DisconnectModels();
            // After the providers are disconnected, every controller that the Tx Publish method
            // may have set is nulled, whichever LoType branch set it.
            PtrInjectionLoOperation = null;
            PtrInjectionHoOperation = null;
            RsOhInjectionOperation = null;
            RsOhGroupInjectionOperation = null;
            MsOhInjectionOperation = null;
            MsOhGroupInjectionOperation = null;
            RsInjectionOperation = null;
            MsInjectionOperation = null;
            HopInjectionOperation = null;
            LopInjectionOperation = null;
            LopInjectionTxOperation = null;
            LopTu3InjectionTxOperation = null;
            LopOhInjectionTxOperation = null;
            LopTu3OhInjectionTxOperation = null;
            LopTcmInjectionTxOperation = null;
            LopTu3InjectionOperation = null;
            LopOhInjectionOperation = null;
            LopOhGroupInjectionOperation = null;
            LopTu3OhInjectionOperation = null;
            LopTu3OhGroupInjectionOperation = null;
            LopTcmConfigurationTxOperation = null;
        }

        /// <summary>
        /// Needs acquisition and SetupRxSonetSdhAndLopTypeChangeModels to have run. The HOP
        /// statistic IDs already made during model-ID activation are created anew here from the
        /// same browsers.
        /// </summary>
        public void PublishRxSonetSdhAndLopTypeChangeModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            HopStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(HoFgRxBrowser.StatisticID);
            HopTcmStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(HoTcmRxBrowser.TcmStatisticID);
            var rsOhStatisticID = RsRxBrowser.RsOhStatisticID;
            var msOhStatisticID = MsRxBrowser.MsOhStatisticID;
            var rsOhStatisticModelIDs = new List<IModelID>();
            var msOhStatisticModelIDs = new List<IModelID>();
            // Same pairing rule as the Tx loop. The RS statistic count drives the loop, and the MS
            // list is read at the same index, so it needs at least that many entries.
            for (int sectionIndex = 0; sectionIndex < rsOhStatisticID.Count; ++sectionIndex)
            {
                rsOhStatisticModelIDs.Add(InstrumentModelPublicationFactory.CreateModelID(rsOhStatisticID[sectionIndex]));
                msOhStatisticModelIDs.Add(InstrumentModelPublicationFactory.CreateModelID(msOhStatisticID[sectionIndex]));
            }
            RsOhStatisticRxID = rsOhStatisticModelIDs;
            MsOhStatisticRxID = msOhStatisticModelIDs;

            // For Tu3, every Lo ID and both Lo EPMS providers come from LoFgTu3RxBrowser, each
            // provider with a near-end and a far-end ID. The branch below does the same from
            // LoFgRxBrowser for other non-None types.
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                LopTcmConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmRxBrowser.TcmConfigurationID);
                LopOhStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.OhStatisticID);
                LopInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.InjectionID);
                LopStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.StatisticID);
                LopTcmStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmRxBrowser.TcmStatisticID);
                PointerAdjustStatisticLoRxId = InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.PtrAdjStatisticID);
                LopEpmsG828IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.EpmsStatisticG828IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.EpmsStatisticG828IsmFarID)
                    );
                LopEpmsM2101IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.EpmsStatisticM2101IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(LoFgTu3RxBrowser.EpmsStatisticM2101IsmFarID)
                    );
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                LopTcmConfigurationRxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmRxBrowser.TcmConfigurationID);
                LopOhStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.OhStatisticID);
                LopInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.InjectionID);
                LopStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.StatisticID);
                LopTcmStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmRxBrowser.TcmStatisticID);
                PointerAdjustStatisticLoRxId = InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.PtrAdjStatisticID);
                LopEpmsG828IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.EpmsStatisticG828IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.EpmsStatisticG828IsmFarID)
                    );
                LopEpmsM2101IsmModelProvider = new SinglePortEpmsModelProvider(
                    InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.EpmsStatisticM2101IsmNearID),
                    InstrumentModelPublicationFactory.CreateModelID(LoFgRxBrowser.EpmsStatisticM2101IsmFarID)
                    );
            }
            // Tied to the TCM browser rather than LoType, as on the Tx side.
            if (LoTcmRxBrowser != null)
            {
                LopTcmInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(LoTcmRxBrowser.TcmInjectionID);
            }
        }
        /// <summary>
        /// Sets only receive controllers and connects no dependency providers. Tu3 fills
        /// Tu3LopInjectionRxOperation, other non-None types fill LopInjectionRxOperation, and None
        /// sets neither.
        /// </summary>
        public void PublishRxSonetSdhAndLopTypeChangeModelProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent)
        {
            if (sonetSdhAdaptiveContent.LoType == LoType.Tu3)
            {
                LopTcmConfigurationRxOperation = LoTcmRxBrowser.TcmConfigurationOperation;
                Tu3LopInjectionRxOperation = LoFgTu3RxBrowser.InjectionOperation;
            }
            else if (sonetSdhAdaptiveContent.LoType != LoType.None)
            {
                LopTcmConfigurationRxOperation = LoTcmRxBrowser.TcmConfigurationOperation;
                LopInjectionRxOperation = LoFgRxBrowser.InjectionOperation;
            }
            // Follows the Rx TCM browser, which SetupRx takes for every LoType.
            if (LoTcmRxBrowser != null)
            {
                LopTcmInjectionRxOperation = LoTcmRxBrowser.TcmInjectionOperation;
            }
        }

        /// <summary>
        /// Clears the Rx Lo IDs and Lo EPMS providers, and also the HOP statistic and per-section
        /// OH statistic IDs set by the Rx Publish method.
        /// </summary>
        public void UnpublishRxSonetSdhAndLopTypeChangeModelIDs()
        {
            LopStatisticRxID = null;
            LopInjectionRxID = null;
            LopTcmInjectionRxID = null;
            LopOhStatisticRxID = null;
            HopStatisticRxID = null;
            HopTcmStatisticRxID = null;
            LopTcmStatisticRxID = null;
            LopTcmConfigurationRxID = null;
            LopEpmsG828IsmModelProvider = null;
            LopEpmsM2101IsmModelProvider = null;      
            RsOhStatisticRxID = null;
            MsOhStatisticRxID = null;
            PointerAdjustStatisticLoRxId = null;
        }
        /// <summary>
        /// Clears both Lo injection controllers, so whichever of the Tu3 or regular one was set is
        /// gone.
        /// </summary>
        public void UnpublishRxSonetSdhAndLopTypeChangeProcessors()
        {
            LopInjectionRxOperation = null;
            Tu3LopInjectionRxOperation = null;
            LopTcmInjectionRxOperation = null;
            LopTcmConfigurationRxOperation = null;
        }

        /// <summary>
        /// Per-section lists, one model ID per index of the RS statistic list. They are null until
        /// PublishRxSonetSdhAndLopTypeChangeModelIDs runs, and are nulled again by the Rx Unpublish
        /// and by model-ID deactivation.
        /// </summary>
        public IList<IModelID> RsOhStatisticRxID { get; private set; }
        public IList<IModelID> MsOhStatisticRxID { get; private set; }
        public IModelID LopOhStatisticRxID { get; private set; }
        public IModelID HopOhStatisticRxID { get; private set; }

        /// <summary>
        /// Unlike most properties here, the setter is public. Outside code can replace the settings
        /// ID and processor that the activation hooks assign.
        /// </summary>
        public IModelID OhSettingsID { get; set; }
        public IDbOhSettingsProcessor OhSettingsOperation { get; set; }

        /// <summary>
        /// Read when Tx is present during model-ID activation and processor activation, so it must
        /// be injected before those hooks.
        /// </summary>
        public IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { get; set; }

        /// <summary>
        /// Write-only from outside. It decides IsTxPresent, IsRxPresent and which side
        /// SonetSdhSetupID and SonetSdhSetupCtrl come from.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration { private get; set; }

        /// <summary>
        /// Source of the client-side settings IDs and operations and of every dependency provider
        /// connected here. It must be injected before any activation or Publish call.
        /// </summary>
        public ISonetSdhModelBrowser SonetSdhModelBrowser { private get; set; }
        public IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { private get; set; }

        /// <summary>
        /// One ID per section index, built in PublishTxSonetSdhAndLopTypeChangeModelIDs. The
        /// matching controller list comes straight from the RS Tx browser.
        /// </summary>
        public IList<IModelID> RsOhInjectionID { get; private set; }
        public IList<IDbRsOhInjectionCtrl> RsOhInjectionOperation { get; private set; }
        /// <summary>
        /// Returns the first MS OH injection controller stored during processor activation. This is
        /// not the per-section MsOhInjectionOperation list.
        /// </summary>
        IDbMsOhInjectionCtrl IApsViewTxModelProvider.MsOhInjectionOperation
        {
            get
            {
                return m_apsMsOhInjectionOperation;
            }
        }

        /// <summary>
        /// Returns the single ID made from entry 0 of the MS OH injection list during model-ID
        /// activation.
        /// </summary>
        IModelID IApsViewTxModelProvider.MsOhInjectionID
        {
            get
            {
                return m_apsOhInjectionID;
            }
        }
        
        /// <summary>
        /// Per-section MS lists. The ID list is built alongside the RS one in the Tx Publish
        /// method, and the controller list is taken directly from the MS Tx browser.
        /// </summary>
        public IList<IModelID> MsOhInjectionID { get; private set; }
        public IList<IDbMsOhInjectionCtrl> MsOhInjectionOperation { get; private set; }
        public IModelID LopOhInjectionID { get; private set; }
        public IDbLpOhInjectionCtrl LopOhInjectionOperation { get; private set; }
        public IDbLopOhGroupInjectionCtrl LopOhGroupInjectionOperation { get; private set; }
        /// <summary>
        /// The Tu3 Lo OH controllers use the base-path and HOP OH group interfaces, which fit the
        /// FgTu3 and Tu3 OH group members assigned to them during Tx publishing.
        /// </summary>
        public IDbBasePathOhInjectionCtrl LopTu3OhInjectionOperation { get; private set; }
        public IDbHopOhGroupInjectionCtrl LopTu3OhGroupInjectionOperation { get; private set; }
        public IModelID HopOhInjectionID { get; private set; }
        public IDbBasePathOhInjectionCtrl HopOhInjectionOperation { get; private set; }
        public IDbOhGroupInjectionCtrl RsOhGroupInjectionOperation { get; private set; }
        public IDbOhGroupInjectionCtrl MsOhGroupInjectionOperation { get; private set; }
        public IDbHopOhGroupInjectionCtrl HopOhGroupInjectionOperation { get; private set; }
        public IModelID RsInjectionTxID { get; private set; }
        public IDbRsInjectionCtrl RsInjectionTxOperation { get; private set; }
        public IModelID HopInjectionTxID { get; private set; }
        public IDbBasePathInjectionCtrl HopInjectionTxOperation { get; private set; }
        public IModelID LopInjectionTxID { get; private set; }
        public IDbLpInjectionCtrl LopInjectionTxOperation { get; private set; }
        public IDbBasePathInjectionCtrl LopTu3InjectionTxOperation { get; private set; }
        public IModelID HopOhInjectionTxID { get; private set; }
        public IDbBasePathOhInjectionCtrl HopOhInjectionTxOperation { get; private set; }
        public IModelID LopOhInjectionTxID { get; private set; }
        public IDbLpOhInjectionCtrl LopOhInjectionTxOperation { get; private set; }
        public IDbBasePathOhInjectionCtrl LopTu3OhInjectionTxOperation { get; private set; }
        public IModelID HopTcmInjectionTxID { get; private set; }
        public IDbTcmInjectionTxCtrl HopTcmInjectionTxOperation { get; private set; }
        public IModelID LopTcmInjectionTxID { get; private set; }
        public IDbTcmInjectionTxCtrl LopTcmInjectionTxOperation { get; private set; }
        public IModelID SonetSdhSetupTxID { get; private set; }
        public IDbSonetSdhSetupCtrl SonetSdhSetupTxCtrl { get; private set; }
        public IModelID TcmConfigurationTxID { get; private set; }
        /// <summary>
        /// TcmConfigurationTxCtrl, HopTcmConfigurationTxCtrl and HopTcmConfigurationTxOperation all
        /// receive the same HOP TCM configuration operation. TcmConfigurationTxID and
        /// HopTcmConfigurationTxID come from the same browser ID.
        /// </summary>
        public IDbTcmConfigurationTxCtrl TcmConfigurationTxCtrl { get; private set; }
        public IDbTcmConfigurationTxCtrl HopTcmConfigurationTxCtrl { get; private set; }
        public IModelID RsTraceLabelPaddingSettingsTxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsTxOperation { get; private set; }
        public IModelID HopTraceLabelPaddingSettingsTxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsTxOperation { get; private set; }
        public IModelID LopTraceLabelPaddingSettingsTxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsTxOperation { get; private set; }
        public IModelID HopTcmTraceLabelPaddingSettingsTxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsTxOperation { get; private set; }
        public IModelID LopTcmTraceLabelPaddingSettingsTxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsTxOperation { get; private set; }


        public IModelID RsInjectionRxID { get; private set; }
        public IDbRsInjectionRxCtrl RsInjectionRxOperation { get; private set; }
        public IModelID HopInjectionRxID { get; private set; }
        public IDbBasePathInjectionRxCtrl HopInjectionRxOperation { get; private set; }
        public IModelID LopInjectionRxID { get; private set; }
        public IDbLpInjectionRxCtrl LopInjectionRxOperation { get; private set; }
        /// <summary>
        /// Set only when LoType is Tu3. For other types, the Lo Rx injection controller is
        /// LopInjectionRxOperation.
        /// </summary>
        public IDbBasePathInjectionRxCtrl Tu3LopInjectionRxOperation { get; private set; }
        public IModelID HopTcmInjectionRxID { get; private set; }
        public IDbTcmInjectionRxCtrl HopTcmInjectionRxOperation { get; private set; }
        public IModelID LopTcmInjectionRxID { get; private set; }
        public IDbTcmInjectionRxCtrl LopTcmInjectionRxOperation { get; private set; }
        /// <summary>
        /// Combined setup ID and controller, taken from Rx only for RxOnly. SonetSdhSetupTxID/Ctrl
        /// and SonetSdhSetupRxID/Ctrl keep their own sides.
        /// </summary>
        public IModelID SonetSdhSetupID { get; private set; }
        public IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; private set; }
        public IDbSonetSdhSetupCtrl SonetSdhSetupCtrl { get; private set; }
        public IModelID HopTcmConfigurationTxID { get; private set; }
        public IDbTcmConfigurationTxCtrl HopTcmConfigurationTxOperation { get; private set; }
        public IModelID SonetSdhSetupRxID { get; private set; }
        public IDbSonetSdhSetupCtrl SonetSdhSetupRxCtrl { get; private set; }
        public IModelID HopTcmConfigurationRxID { get; private set; }
        public IDbTcmConfigurationRxCtrl HopTcmConfigurationRxOperation { get; private set; }
        public IModelID RsTraceLabelPaddingSettingsRxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsRxOperation { get; private set; }
        public IModelID HopTraceLabelPaddingSettingsRxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsRxOperation { get; private set; }
        public IModelID LopTraceLabelPaddingSettingsRxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsRxOperation { get; private set; }
        public IModelID HopTcmTraceLabelPaddingSettingsRxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsRxOperation { get; private set; }
        public IModelID LopTcmTraceLabelPaddingSettingsRxID { get; private set; }
        public IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsRxOperation { get; private set; }
        public IModelID HopTcmStatisticRxID { get; private set; }
        public IModelID HopStatisticRxID { get; private set; }
        public IModelID LopTcmStatisticRxID { get; private set; }
        public IModelID LopStatisticRxID { get; private set; }
        public IModelID MsStatisticRxID { get; private set; }
        public IModelID RsStatisticRxID { get; private set; }

        /// <summary>
        /// Returns the MS OH injection Rx controller stored during Rx processor activation.
        /// </summary>
        IDbMsOhInjectionRxCtrl IApsViewRxModelProvider.MsOhInjectionRxOperation
        {
            get
            {
                return m_apsMsOhInjectionRxOperation;
            }
        }

        /// <summary>
        /// Returns the ID made from entry 0 of the MS OH statistic list during Rx model-ID
        /// activation.
        /// </summary>
        IModelID IApsViewRxModelProvider.MsOhStatisticRxID
        {
            get
            {
                return m_apsMsOhStatisticRxID;
            }
        }
        
        /// <summary>
        /// Returns the MS OH injection Rx ID from Rx model-ID activation. On the receive side it
        /// comes from a single browser ID, not a list entry.
        /// </summary>
        IModelID IApsViewRxModelProvider.MsOhInjectionRxID
        {
            get
            {
               return m_apsMsOhInjectionRxID;
            }
        }
        /// <summary>
        /// The HOP OH group ID is created during Tx model-ID activation. The two Lo OH group IDs
        /// come from whichever LoType branch of the Tx Publish method ran.
        /// </summary>
        public IModelID HoOhGroupInjectionID { get; private set; }
        public IModelID LoOhGroupInjectionID { get; private set; }
        public IModelID LoOhGroupTu3InjectionID { get; private set; }
        public IModelID RsMsMsOhGroupStatisticTxID { get; private set; }
        public IModelID RsMsRsOhGroupStatisticTxID { get; private set; }
        public IModelID GlobalInjectionID { get; private set; }
        public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; private set; }
        public IModelID RsInjectionID { get; private set; }
        public IDbRsInjectionCtrl RsInjectionOperation { get; private set; }
        public IModelID MsInjectionID { get; private set; }
        public IDbMsInjectionCtrl MsInjectionOperation { get; private set; }
        public IModelID HopInjectionID { get; private set; }
        public IDbBasePathInjectionCtrl HopInjectionOperation { get; private set; }
        public IModelID LopInjectionID { get; private set; }
        public IDbLpInjectionCtrl LopInjectionOperation { get; private set; }
        public IModelID LopTu3InjectionID { get; private set; }
        public IDbBasePathInjectionCtrl LopTu3InjectionOperation { get; private set; }
        public IModelID LopTcmConfigurationRxID { get; private set; }
        public IDbTcmConfigurationRxCtrl LopTcmConfigurationRxOperation { get; private set; }
        public IModelID LopTcmConfigurationTxID { get; private set; }
        public IDbTcmConfigurationTxCtrl LopTcmConfigurationTxOperation { get; private set; }
        /// <summary>
        /// Receive-side pointer-adjust statistic IDs. The HOP one is created during Rx model-ID
        /// activation and the Lo one during Rx publishing. The Ptr* properties below are the
        /// transmit-side counterparts.
        /// </summary>
        public IModelID PointerAdjustStatisticHoRxId { get; private set; }
        public IModelID PointerAdjustStatisticLoRxId { get; private set; }
        public IDbPtrInjectionCtrl PtrInjectionHoOperation { get; private set; }
        public IDbPtrInjectionCtrl PtrInjectionLoOperation { get; private set; }
        public IModelID PtrInjectionHoId { get; private set; }
        public IModelID PtrInjectionLoId { get; private set; }
        public IModelID PtrStatisticHoId { get; private set; }
        public IModelID PtrStatisticLoId { get; private set; }

        /// <summary>
        /// The HOP EPMS providers are built during Rx model-ID activation, and the Lo ones by the
        /// Rx Publish method. All stay null when Rx is absent.
        /// </summary>
        public ISinglePortEpmsAppControlModelProvider HopEpmsG828IsmModelProvider
        {
            get;
            private set;
        }

        public ISinglePortEpmsAppControlModelProvider HopEpmsM2101IsmModelProvider
        {
            get;
            private set;
        }

        public ISinglePortEpmsAppControlModelProvider LopEpmsG828IsmModelProvider
        {
            get;
            private set;
        }

        public ISinglePortEpmsAppControlModelProvider LopEpmsM2101IsmModelProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// Built with a near-end ID only, unlike the line and path providers, which get both near
        /// and far IDs.
        /// </summary>
        public ISinglePortEpmsAppControlModelProvider SectionRsEpmsG829IsmModelProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// The two line (MS) providers are built from the MS Rx browser, each with near and far
        /// IDs.
        /// </summary>
        public ISinglePortEpmsAppControlModelProvider LineMsEpmsG829IsmModelProvider
        {
            get;
            private set;
        }

        public ISinglePortEpmsAppControlModelProvider LineMsEpmsM2101IsmModelProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// Backing fields for the explicit APS interface members. They are filled by the activation
        /// hooks and nulled by the deactivation hooks.
        /// </summary>
        private IDbMsOhInjectionRxCtrl m_apsMsOhInjectionRxOperation;
        private IModelID m_apsMsOhStatisticRxID;
        private IModelID m_apsMsOhInjectionRxID;
        private IDbMsOhInjectionCtrl m_apsMsOhInjectionOperation;
        private IModelID m_apsOhInjectionID;
    }
}
