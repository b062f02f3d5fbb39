/*
 * Builds the report layout for the decoupled SONET/SDH BERT scenario, where Tx and Rx signal
 * structure and interface configuration get their own report sections in the Test Setup workspace.
 * Initialize creates six section builders: pattern and clock sync are registered as static
 * sections, and four Tx/Rx sections are registered as dynamic sections tied to the adaptive
 * content controller. Activate places the two static sections into the Test Setup workspace and
 * Deactivate removes them again. UpdateLayout reads the current adaptive content and picks the
 * dynamic sections to show, with titles taken from rate, mode, low-order type and direction.
 * Uninitialize drops all builder references, so Activate, Deactivate and UpdateLayout depend on
 * Initialize having run before them.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// <see cref="SonetSdhBertDecoupledScenarioReportLayoutOrganizer"/> implements a report layout that decouples the
    /// Signal Structure information for the feature selections made on the Tx and Rx ports. This is achieved by adding
    /// specific signal structure and interface configuration sections whose content is adapted based on the current
    /// adaptive content for the feature selections.
    /// </summary>
    /// <seealso cref="Ralsanex.Protocol.Client.Telecom.SonetSdhBertScenarioReportLayoutOrganizer" />
    /// <seealso cref="Ralsanex.Protocol.Client.Connectors.IInterfaceConfigurationLayoutParam" />
    /// <seealso cref="Ralsanex.Protocol.Application.ModelViewPresenter.ILayoutParameterProvider" />
    internal sealed class SonetSdhBertDecoupledScenarioReportLayoutOrganizer
        : SonetSdhBertScenarioReportLayoutOrganizer, IInterfaceConfigurationLayoutParam, ILayoutParameterProvider
    {
        /// <summary>
        /// Builder for the Rx interface configuration section. It is created in Initialize and
        /// released in Uninitialize. UpdateLayout shows it only when Rx is present and the Rx
        /// connector is electrical.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigRxReportSectionBuilder;
        /// <summary>
        /// Builder for the Tx interface configuration section. It is shown under the same
        /// electrical-connector condition as the Rx builder, but checks the Tx connector.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigTxReportSectionBuilder;
        /// <summary>
        /// Builder for the Rx high-order/low-order section. It shares its section type with the Tx
        /// builder, and the two are told apart only by the "Rx" view context.
        /// </summary>
        private IApplicationReportSectionBuilder m_hoLoRxReportSectionBuilder;
        /// <summary>
        /// Builder for the Tx high-order/low-order section. UpdateLayout shows it whenever Tx is
        /// present, whatever the connector type.
        /// </summary>
        private IApplicationReportSectionBuilder m_hoLoTxReportSectionBuilder;
        /// <summary>
        /// Static pattern section builder. Its ViewID is the key that Deactivate uses to remove
        /// what Activate added.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        /// <summary>
        /// Static clock sync section builder. It is added and removed in step with the pattern
        /// builder.
        /// </summary>
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        /// <summary>
        /// Constructor for the report layout
        /// </summary>
        /// <param name="testScenarioID">Test scenario ID</param>
        /// <param name="serviceProvider">Core service providers</param>
        /// <param name="sonetSdhBertDecoupledAdaptiveContentController">Adaptive content controller for signal structure used for arranging its presentation</param>
        /// <param name="sonetSdhLayoutOrganizer">TelecomApp SonetSDH Feature report layout organizer</param>
        /// <param name="connectorLayoutOrganizer">Connector Feature report layout organizer</param>
        /// <param name="clockSyncLayoutOrganizer">ClockSync Feature report layout organizer</param>
        /// <param name="patternLayoutOrganizer">TelecomApp Pattern Feature report layout organizer</param>
        /// <param name="testCaseHandlerLayoutOrganizer">Test Case Handler Feature report layout organizer</param>
        public SonetSdhBertDecoupledScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent>
                sonetSdhBertDecoupledAdaptiveContentController,
            ISonetSdhFeatureReportLayoutOrganizer sonetSdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent>
                patternRxLiveAdaptiveContentController)
            : base(testScenarioID,
                   serviceProvider,
                   reportStructureAdaptiveContent,
                   sonetSdhBertDecoupledAdaptiveContentController,
                   sonetSdhLayoutOrganizer,
                   connectorLayoutOrganizer,
                   clockSyncLayoutOrganizer,
                   patternLayoutOrganizer,
                   testCaseHandlerLayoutOrganizer,
                   patternRxLiveAdaptiveContentController,
                   DirectionConfiguration.BothDecoupled)
        {
        }

        /// <summary>
        /// Invoked from OnPreInitialize
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppPreInitialize()
        {
            // Make report site of "Traces" signal structure section in Test Setup Area by telecom app specific service
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupSectionWorkspaceID = TestSetupWorkspaceID;
            // Both Traces settings are plain assignments made in the pre-initialize hook, so they
            // are already in place when Initialize builds the sections.
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupReportPosition = 3;
        }

        /// <summary>
        /// Invoked from OnInitialize
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppInitialize(
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent>
                sonetSdhBertDecoupledAdaptiveContentController)
        {
            // Tx and Rx interface configuration use different section types. Each view ID also
            // carries a direction suffix on the organization ID, for example OrganizationID +
            // "Tx".
            ViewID txInterfaceConfigurationReportViewId =
                ReportBuildingServices.CreateViewID(typeof(TxInterfaceConfigurationReportSection),
                                                    new ViewContext(OrganizationID + "Tx"));
            // The generic arguments tie together the section, its presenter, the model provider
            // interface it reads and the view contract. This builder uses the Tx connector setup
            // model provider.
            m_interfaceConfigTxReportSectionBuilder =
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder<TxInterfaceConfigurationReportSection,
                        TxInterfaceConfigurationReportPresenter,
                        IConnectorTxSetupModelProvider,
                        ITxInterfaceConfigurationControlReportView>(txInterfaceConfigurationReportViewId);

            // The "Rx" context mirrors the Tx view ID, so each direction gets its own view ID.
            ViewID rxInterfaceConfigurationReportViewId =
                ReportBuildingServices.CreateViewID(typeof(RxInterfaceConfigurationReportSection),
                                                    new ViewContext(OrganizationID + "Rx"));
            // This builder reads the Rx connector setup model provider, so it reports the receive
            // side independently of Tx.
            m_interfaceConfigRxReportSectionBuilder =
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder<RxInterfaceConfigurationReportSection,
                        RxInterfaceConfigurationReportPresenter,
                        IConnectorRxSetupModelProvider,
                        IRxInterfaceConfigurationControlReportView>(rxInterfaceConfigurationReportViewId);

            // The HoLo Tx and Rx view IDs are built from the same section type. The "Tx"/"Rx"
            // context is the only thing that keeps the two dictionary keys apart in UpdateLayout.
            ViewID hoLoTxInterfaceConfigurationReportViewId =
                ReportBuildingServices.CreateViewID(typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection),
                                                    new ViewContext(OrganizationID + "Tx"));
            // The Tx HoLo presenter and model provider differ from the Rx ones, even though both
            // use the same section and view contract.
            m_hoLoTxReportSectionBuilder =
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder
                        <SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                        SonetSdhHopLopTxInterfaceConfigurationReportPresenter,
                                            ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider,
                                            ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>(
                                                           hoLoTxInterfaceConfigurationReportViewId);

            // Same section type as the Tx HoLo view ID, but with the "Rx" context.
            ViewID hoLoRxInterfaceConfigurationReportViewId =
                ReportBuildingServices.CreateViewID(typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection),
                                                    new ViewContext(OrganizationID + "Rx"));
            // This builder pairs the shared HoLo section with the Rx-specific presenter and model
            // provider.
            m_hoLoRxReportSectionBuilder =
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder
                    <SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                    SonetSdhHopLopRxInterfaceConfigurationReportPresenter,
                                ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider,
                                ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>(
                                               hoLoRxInterfaceConfigurationReportViewId);

            //Register test pattern TF features' layout as static sub features report
            ViewID patternReportViewId =
                ReportBuildingServices.CreateViewID(typeof(PatternReportSection),
                                                    new ViewContext(OrganizationID));
            // Pattern and clock sync use the bare OrganizationID as context, because each appears
            // once and not per direction.
            m_patternReportSectionBuilder =
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder
                    <PatternReportSection,
                        PatternReportSectionPresenter,
                        IPatternConfigurationModelProvider,
                        IPatternReportView>(patternReportViewId);

            // The clock sync view ID is built the same way as the pattern one, with no direction
            // suffix.
            ViewID clockSyncReportViewId =
                ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection),
                                                    new ViewContext(OrganizationID));

            // This builder is held in a field so that Activate and Deactivate can add and remove
            // it by its ViewID.
            m_clockSyncReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<ClockSyncReportSection, ClockSyncReportPresenter,
                                                        IClockSyncReportModelProvider, IClockSyncReportView>(clockSyncReportViewId);

            // Static builders are not driven by adaptive content. Their placement happens in
            // Activate, not in UpdateLayout.
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            // Clock sync is registered right after pattern, and Activate adds the two sections to
            // the workspace in that same order.
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            //Register Tx and Rx interface config sections as dynamic sub feature report
            RegisterDynamicReportSectionBuilder(txInterfaceConfigurationReportViewId,
                                                m_interfaceConfigTxReportSectionBuilder,
                                                sonetSdhBertDecoupledAdaptiveContentController);
            // Each dynamic builder is registered with its view ID and the adaptive content
            // controller. Which of them appear is decided by the view ID map that UpdateLayout
            // builds.
            RegisterDynamicReportSectionBuilder(rxInterfaceConfigurationReportViewId,
                                                m_interfaceConfigRxReportSectionBuilder,
                                                sonetSdhBertDecoupledAdaptiveContentController);

            //Register Tx and Rx HOLO sections as dynamic sub feature report
            RegisterDynamicReportSectionBuilder(
                hoLoTxInterfaceConfigurationReportViewId,
                m_hoLoTxReportSectionBuilder,
                sonetSdhBertDecoupledAdaptiveContentController);

            // The HoLo builders are registered through the same call as the interface
            // configuration ones, so all four are governed by one adaptive content controller.
            RegisterDynamicReportSectionBuilder(
                hoLoRxInterfaceConfigurationReportViewId,
                m_hoLoRxReportSectionBuilder,
                sonetSdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Invoked from OnUninitialize
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUninitialize()
        {
            // Clearing the references means that Deactivate or UpdateLayout running after this
            // point would dereference null builders. Both must therefore run before Uninitialize.
            m_interfaceConfigTxReportSectionBuilder = null;
            m_interfaceConfigRxReportSectionBuilder = null;
            m_hoLoTxReportSectionBuilder = null;
            m_hoLoRxReportSectionBuilder = null;
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
        }

        /// <summary>
        /// Undoes Activate by removing the two static sections by their ViewID. This requires
        /// Initialize to have created the builders.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppDeactivate()
        {
            // Removal is keyed on the builder's ViewID, which must match the builder that Activate
            // added.
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        protected override void OnSonetSdhBertTelecomAppActivate()
        {
            // The pattern section gets a list workspace entry whose title comes from the Pattern
            // language resource. Its remaining arguments match those used for every other section
            // in this class.
            var patternWorkspaceViewInfo =
            ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                                                               TitleNumberingMode.Disabled,
                                                               TitleIndentationMode.ExtendFromParent,
                                                               true,
                                                               Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources.Pattern,
                                                               false,
                                                               1);

            // The pattern section is attached under the Test Setup workspace, the same parent that
            // UpdateLayout fills with the dynamic sections.
            SectionRegistration.Add(m_patternReportSectionBuilder, patternWorkspaceViewInfo, TestSetupWorkspaceID);

            // The clock sync entry is built like the pattern one, differing only in its title
            // resource.
            var clockSyncWorkspaceViewInfo =
            ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                                                               TitleNumberingMode.Disabled,
                                                               TitleIndentationMode.ExtendFromParent,
                                                               true,
                                                               Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.ClockSync,
                                                               false,
                                                               1);

            // After this call both static sections sit in Test Setup until Deactivate removes
            // them.
            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncWorkspaceViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Builds a map from ViewID to view info for the dynamic sections that should be visible,
        /// then hands it to the workspace in a single call. A section whose ViewID is missing from
        /// the map is not given a layout entry in this call.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUpdateLayout(
            ISonetSdhBertScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent>
                sonetSdhBertDecoupledAdaptiveContentController)
        {
            // View modeling
            var sectionViewInfoMap = new System.Collections.Generic.Dictionary<ViewID, IReportSectionViewInfo>();

            // The same variable is reused for both directions. It holds the Tx caption inside the
            // Tx branch and is overwritten with the Rx caption in the Rx branch.
            string transmissionDirection = string.Empty;
            // When content is null the map stays empty, but the workspace update below still runs
            // with that empty map.
            if (content != null)
            {
                // This is assigned whenever content is non-null, before and apart from the
                // IsTxPresent check.
                SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;

                // Add signal structure sections to be shown in the workspace in use.
                if (IsTxPresent())
                {
                    // The direction caption is appended to both titles in this branch, after a
                    // space.
                    transmissionDirection = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.TxCaption;
                    // The interface configuration section is added only for electrical Tx
                    // connectors. Its title lookup accepts only the four electrical rates and
                    // sends any other rate to Guard.Throw.
                    if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                    {
                        // For example, rate Stm1e with the Tx caption gives the
                        // InterfaceType_Stm1e text, a space, then the Tx caption.
                        IReportListViewInfo interfaceConfigWorkspaceTxViewInfo =
                            ReportBuildingServices.CreateListWorkspaceViewInfo(
                                true,
                                TitleNumberingMode.Disabled,
                                TitleIndentationMode.ExtendFromParent,
                                true,
                                GetInterfaceConfigTitle(content.TxSonetSdh.RateType, transmissionDirection),
                                false,
                                1);

                        // Dictionary.Add throws on a repeated key. Each builder's ViewID is added
                        // at most once per call, because each branch runs at most once.
                        sectionViewInfoMap.Add(
                            m_interfaceConfigTxReportSectionBuilder.ViewID,
                            interfaceConfigWorkspaceTxViewInfo);
                    }

                    // The HoLo section is added for Tx regardless of connector type. Its title
                    // depends on the Tx framing mode and low-order type.
                    var sonetSdhHopLopInterfaceConfigSectionWorkspaceViewInfo =
                    ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetHoLoTitle(
                            content.TxSonetSdh.SonetSdhMode,
                            content.TxSonetSdh.LoType,
                            transmissionDirection),
                        false,
                        1);
                    // Example: with Tx present on an optical connector and Rx present on an
                    // electrical one, the finished map holds three entries. Those are HoLo Tx,
                    // interface configuration Rx and HoLo Rx.
                    sectionViewInfoMap.Add(
                        m_hoLoTxReportSectionBuilder.ViewID,
                        sonetSdhHopLopInterfaceConfigSectionWorkspaceViewInfo);
                }

                // The Rx check is separate from the Tx check, so either direction, both or neither
                // can contribute sections.
                if (IsRxPresent())
                {
                    // Replaces the Tx caption, so the Rx titles never carry the Tx wording.
                    transmissionDirection = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.RxCaption;
                    // This mirrors the Tx electrical check but reads the Rx connector, so the two
                    // interface configuration sections can differ in whether they appear.
                    if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                    {
                        // The title is taken from the Rx rate, which in this decoupled layout can
                        // differ from the Tx rate.
                        IReportListViewInfo interfaceConfigWorkspaceRxViewInfo =
                        ReportBuildingServices.CreateListWorkspaceViewInfo(
                            true,
                            TitleNumberingMode.Disabled,
                            TitleIndentationMode.ExtendFromParent,
                            true,
                            GetInterfaceConfigTitle(content.RxSonetSdh.RateType, transmissionDirection),
                            false,
                            1);

                        // The Rx interface configuration entry is keyed on the Rx builder's
                        // ViewID.
                        sectionViewInfoMap.Add(
                            m_interfaceConfigRxReportSectionBuilder.ViewID,
                            interfaceConfigWorkspaceRxViewInfo);
                    }

                    // The title uses the Rx mode and low-order type, not the Tx values stored in
                    // SonetSdhModeTx.
                    var sonetSdhHopLopInterfaceConfigSectionWorkspaceViewInfo =
                    ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetHoLoTitle(
                            content.RxSonetSdh.SonetSdhMode,
                            content.RxSonetSdh.LoType,
                            transmissionDirection),
                        false,
                        1);
                    // The Rx HoLo entry is keyed on the Rx builder's ViewID, which differs from
                    // the Tx one only by its view context.
                    sectionViewInfoMap.Add(
                        m_hoLoRxReportSectionBuilder.ViewID,
                        sonetSdhHopLopInterfaceConfigSectionWorkspaceViewInfo);
                }
            }

            // One call applies the whole selection to the Test Setup workspace through the same
            // controller that the dynamic builders were registered with.
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, sectionViewInfoMap, sonetSdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Creates signal structure report section builder
        /// </summary>
        /// <param name="signalStructureViewId">Signal structure report view Id</param>
        /// <returns>Signal structure report section builder</returns>
        protected override IApplicationReportSectionBuilder CreateSonetSdhBertSignalStructureSectionBuilder(
            ViewID signalStructureViewId)
        {
            // Returns a builder over the decoupled signal structure section and presenter for the
            // view ID it is given, instead of a shared Tx/Rx structure.
            return
                ReportBuilderFactory
                    .CreateApplicationReportSectionBuilder<DecoupledSignalStructureAreaReportSection,
                        SonetSdhBertDecoupledSignalStructureAreaReportPresenter,
                        ISonetSdhBertDecoupledSignalStructureAreaReportModelProvider,
                        IDecoupledSignalStructureAreaReportView>(signalStructureViewId);
        }

        /// <summary>
        /// Gets the interface configuration title.
        /// </summary>
        /// <param name="rate">Sonet Sdh rate</param>
        /// <param name="transmissionDirection">Transmission direction Rx/Tx</param>
        /// <returns>Interface configuration title</returns>
        static String GetInterfaceConfigTitle(RateType rate, String transmissionDirection)
        {
            // Maps each electrical rate to its interface type text, then adds a space and the
            // direction. Example: Sts1e with the Rx caption gives the InterfaceType_Sts1e text
            // followed by " " and the Rx caption.
            switch (rate)
            {
                case RateType.Stm0e: return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Stm0e + " " + transmissionDirection;

                case RateType.Stm1e: return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Stm1e + " " + transmissionDirection;

                case RateType.Sts1e: return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Sts1e + " " + transmissionDirection;

                // Sts3e is looked up through the InterfaceType_Sts3 resource key.
                case RateType.Sts3e: return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Sts3 + " " + transmissionDirection;
                // Any other rate, such as an optical one, has no interface configuration title
                // here.
                default:
                    // The message names the unsupported rate through String.Format.
                    Guard.Throw(new ApplicationException(String.Format("{0} is not supported for ConnectorType",
                                                                       rate)));
                    // The break and the empty return below are reached only if Guard.Throw returns
                    // instead of throwing.
                    break;
            }
            // Every supported case returns earlier, so an empty title means the rate was
            // unsupported.
            return String.Empty;
        }

        /// <summary>
        /// Gets the HOLO title.
        /// </summary>
        /// <param name="sonetSdhMode">The sonet Sdh mode to indicate the way of framing.</param>
        /// <param name="loType">The lo Type.</param>
        /// <param name="transmissionDirection">Transmission direction Tx/Rx.</param>
        /// <returns>HoLo title based on the sonetSdhMode,loType and transmissionDirection</returns>
        string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType, String transmissionDirection)
        {
            // The empty start value is returned only if the unsupported-mode branch's Guard.Throw
            // returns.
            String title = String.Empty;
            // SONET titles start from STS. A low-order type adds "/VT" before the direction,
            // giving for example "STS/VT Rx", and with LoType.None the title is "STS Rx".
            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                // The title always starts with the STS text when the mode is SONET.
                title = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.STS;
                title += loType != LoType.None
                             ? "/" + Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VT + " " +
                               transmissionDirection
                             : " " + transmissionDirection;
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                // SDH follows the SONET pattern: the AU text, then "/" and the TU text when loType
                // is not None, then a space and the direction.
                title = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.AU;
                // With LoType.None the TU part is left out, giving the AU text, a space and the
                // direction.
                title += loType != LoType.None
                             ? "/" + Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.TU + " " +
                               transmissionDirection
                             : " " + transmissionDirection;
            }
            else
            {
                // Any mode other than Sonet or Sdh is reported through Guard.Throw, with the mode
                // value in the message.
                Guard.Throw(new ApplicationException(String.Format("{0} is not supported for SonetSdhMode", sonetSdhMode)));
            }
            return title;
        }

        /// <summary>
        /// Gets or sets the sonet sdh mode of the Tx in the current adaptive content or report.
        /// This information is used by the Signal Structure area report to display the appropriate
        /// Stm-0e/Stm-1e or Sts-1e/Sts-3 section  blocks
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx { get; set; }

        /// <summary>
        /// Gets the Topology
        /// </summary>
        public Instrument.FrameworkTypes.TestSetup.Topology Topology
        {
            // This is a fixed value: the layout reports the Decouple topology whatever the current
            // content is.
            get { return Instrument.FrameworkTypes.TestSetup.Topology.Decouple; }
        }
    }
}
