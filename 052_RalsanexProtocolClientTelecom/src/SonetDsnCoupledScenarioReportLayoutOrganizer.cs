/*
 * Builds and maintains the report layout for the coupled SONET/SDH-over-DSn/PDH scenario, whose
 * dynamic sections are laid out only from transmit-side content. Section builders are created in
 * two stages: the signal structure builder in pre-initialize, and the interface, pattern, clock
 * sync, high/low order and framing builders in initialize. Activation adds the signal structure,
 * pattern and clock sync sections to the section registration, and deactivation removes them. The
 * interface, high/low order and framing sections are registered as dynamic and rebuilt from the
 * adaptive content on each layout update. Post-uninitialize drops every builder reference, so
 * deactivation has to run before it.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnCoupledScenarioReportLayoutOrganizer : SonetDsnScenarioReportLayoutOrganizer, ITxFramingConfigurationLayoutParam
    {
        /// <summary>
        /// Signal structure builder, created in pre-initialize, added to the signal structure
        /// workspace on activation and removed on deactivation. All six builder fields are set to
        /// null in post-uninitialize.
        /// </summary>
        private IApplicationReportSectionBuilder m_signalStructureSectionBuilder;
        /// <summary>
        /// Interface configuration builder; its section is listed in a layout update only when the
        /// Tx connector is electrical.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigReportSectionBuilder;
        /// <summary>
        /// The pattern builder and the clock sync builder on the next line are registered as static
        /// and added to the test setup workspace on activation.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;
        /// <summary>
        /// High/low order path builder, listed on every layout update that has content.
        /// </summary>
        private IApplicationReportSectionBuilder m_hoLoReportSectionBuilder;
        /// <summary>
        /// Framing builder; its section title comes from the Tx DSn/PDH mapping.
        /// </summary>
        private IApplicationReportSectionBuilder m_framingConfigReportSectionBuilder;

        /// <summary>
        /// Fixes the base organizer's direction configuration to BothCoupled and passes true as its
        /// final argument; all other dependencies are forwarded unchanged.
        /// </summary>
        public SonetDsnCoupledScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController,
            ISonetSdhFeatureReportLayoutOrganizer sonetSdhLayoutOrganizer,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
            : base(
                testScenarioID, serviceProvider, reportStructureAdaptiveContent, sonetDsnDecoupledAdaptiveContentController, sonetSdhLayoutOrganizer, 
                dsnPdhLayoutOrganizer, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer,
                patternRxLiveAdaptiveContentController, Ralsanex.Protocol.Application.ModelServices.DirectionConfiguration.BothCoupled, true)
        {
        }

        /// <summary>
        /// Creates the five remaining builders, each tied to a view ID derived from its section
        /// type and this organizer's ID. Pattern and clock sync are registered as static builders.
        /// Framing, interface configuration and high/low order are registered against the adaptive
        /// content controller, so OnSonetDsnTelecomAppUpdateLayout can list or omit them.
        /// </summary>
        protected override void OnSonetDsnTelecomAppInitialize(
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            // The same view ID is given to the builder here and to its dynamic registration below,
            // so the two always match.
            var viewIDInterfaceConfig = ReportBuildingServices.CreateViewID(
                typeof(InterfaceConfigurationReportSection), new ViewContext(OrganizationID));

            m_interfaceConfigReportSectionBuilder =
                ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <
                    InterfaceConfigurationReportSection,
                    CoupledInterfaceConfigurationReportPresenter,
                    IConnectorTxRxSetupModelProvider,
                    ICoupledElectricalInterfaceConfigurationControlReportView
                >(viewIDInterfaceConfig);

            var viewIDPattern = ReportBuildingServices.CreateViewID(typeof(PatternReportSection), new ViewContext(OrganizationID));

            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <
                    PatternReportSection,
                    PatternReportSectionPresenter,
                    IPatternConfigurationRxModelProvider,
                    IPatternReportView
                >(viewIDPattern);

            var viewIDClockSync = ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection), new ViewContext(OrganizationID));

            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <
                    ClockSyncReportSection,
                    ClockSyncReportPresenter,
                    IClockSyncReportModelProvider,
                    IClockSyncReportView
                >(viewIDClockSync);

            var viewIDSonetsdhSection = ReportBuildingServices.CreateViewID(
                typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection), new ViewContext(OrganizationID));

            m_hoLoReportSectionBuilder =
                ReportBuilderFactory.CreateApplicationReportSectionBuilder
                    <
                        SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                        SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter,
                        ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider,
                        ISonetSdhHopLopInterfaceConfigurationReportSectionReportView
                    >(viewIDSonetsdhSection);

            var viewIDFraming = ReportBuildingServices.CreateViewID(typeof(FramingConfigurationReportSection), new ViewContext(OrganizationID));

            m_framingConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <
                    FramingConfigurationReportSection,
                    TxFramingConfigurationReportPresenter,
                    ITxFramingConfigurationReportModelProvider,
                    IFramingConfigurationReportView
                >(viewIDFraming);

            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            // OnSonetDsnTelecomAppUpdateLayout keys its dictionary by each builder's ViewID, which
            // is the view ID passed here.
            RegisterDynamicReportSectionBuilder(
                viewIDFraming, m_framingConfigReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(
                viewIDInterfaceConfig, m_interfaceConfigReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(
                viewIDSonetsdhSection, m_hoLoReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Prepares the signal structure section, whose view ID comes from a list workspace context
        /// made of the organization ID with "/SignalStructureView" appended, and registers it as a
        /// static builder.
        /// </summary>
        protected override void OnSonetDsnTelecomAppPreInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            var viewIDSignalStructure = ReportBuildingServices.CreateListWorkspaceViewID(
                new ViewContext(OrganizationID + "/SignalStructureView"));

            m_signalStructureSectionBuilder =
                ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <
                    CoupledSignalStructureAreaReportSection,
                    SonetDsnCoupledSignalStructureAreaReportPresenter,
                    ISonetDsnCoupledSignalStructureAreaReportModelProvider,
                    ICoupledSignalStructureAreaReportView
                >(viewIDSignalStructure);

            RegisterStaticBuilder(m_signalStructureSectionBuilder);

            // Directs the SONET/SDH organizer's traces and labels section into this scenario's
            // test setup workspace, at report position 3.
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupSectionWorkspaceID = TestSetupWorkspaceID;
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupReportPosition = 3;
        }

        /// <summary>
        /// Clears every builder reference. After this, Deactivate would throw a
        /// NullReferenceException because it reads ViewID from three of these builders, and
        /// Activate and the layout update also dereference them.
        /// </summary>
        protected override void OnSonetDsnTelecomAppPostUninitialize()
        {
            m_signalStructureSectionBuilder = null;
            m_interfaceConfigReportSectionBuilder = null;
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;

            m_hoLoReportSectionBuilder = null;
            m_framingConfigReportSectionBuilder = null;
        }

        /// <summary>
        /// Removes the signal structure, pattern and clock sync sections added on activation.
        /// </summary>
        protected override void OnSonetDsnTelecomAppDeactivate()
        {
            SectionRegistration.Remove(m_signalStructureSectionBuilder.ViewID);
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        /// <summary>
        /// Adds the three static sections. Signal structure goes into its own workspace with the
        /// base's view info, and pattern and clock sync go into the test setup workspace with view
        /// infos built here. Their titles come from the pattern and clock resource strings, with
        /// title numbering disabled and indentation extended from the parent. Deactivate removes
        /// the same three by ViewID.
        /// </summary>
        protected override void OnSonetDsnTelecomAppActivate()
        {
            SectionRegistration.Add(m_signalStructureSectionBuilder, SignalStructureViewInfo, SignalStructureWorkspaceID);

            var patternSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources.Pattern, false, 2);

            SectionRegistration.Add(m_patternReportSectionBuilder, patternSectionViewInfo, TestSetupWorkspaceID);

            var clockSyncSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.ClockSync, false, 3);

            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncSectionViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Rebuilds the dynamic part of the test setup workspace from the current transmit
        /// configuration. With null content an empty dictionary is passed on, so none of the three
        /// dynamic sections is listed. Otherwise high/low order and framing are always listed, and
        /// interface configuration is added only for an electrical connector. Example: an optical
        /// Tx connector in SDH mode with a low-order type yields two entries, one titled with the
        /// AU/TU strings and one with the mapping text.
        /// </summary>
        protected override void OnSonetDsnTelecomAppUpdateLayout(ISonetDsnScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            var dynamicSections = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (content != null)
            {
                // Stored before any title is built, so SonetSdhModeTx and DsnPdhMappingTx reflect
                // the latest non-null content; a null update leaves them unchanged.
                SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;
                DsnPdhMappingTx = content.TxDsnPdh.Mapping;

                if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                {
                    // A rate not handled in GetInterfaceConfigTitle reaches its Guard.Throw call,
                    // which happens before UpdateDynamicContentWorkspace is reached.
                    var sectionViewInfoInterfaceConfig = ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                        GetInterfaceConfigTitle(content.TxSonetSdh.RateType), false, 1);

                    dynamicSections.Add(m_interfaceConfigReportSectionBuilder.ViewID, sectionViewInfoInterfaceConfig);
                }

                var sectionViewInfoHOLO = ReportBuildingServices.CreateListWorkspaceViewInfo(
                    true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                    GetHoLoTitle(content.TxSonetSdh.SonetSdhMode, content.TxSonetSdh.LoType), false, 1);

                dynamicSections.Add(m_hoLoReportSectionBuilder.ViewID, sectionViewInfoHOLO);

                var sectionViewInfoFraming = ReportBuildingServices.CreateListWorkspaceViewInfo(
                    true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                    GetFramingTitle(content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor), false, 2);

                dynamicSections.Add(m_framingConfigReportSectionBuilder.ViewID, sectionViewInfoFraming);
            }
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, dynamicSections, sonetDsnDecoupledAdaptiveContentController);
        }
        
        /// <summary>
        /// Maps the four handled electrical rates (STM-0e, STM-1e, STS-1e, STS-3e) to connector
        /// resource titles. Any other rate goes to Guard.Throw with the rate in the message. The
        /// following return is there only because the compiler requires every path to return a
        /// value.
        /// </summary>
        private static string GetInterfaceConfigTitle(RateType rate)
        {
            switch (rate)
            {
                case RateType.Stm0e:
                    return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Stm0e;
                case RateType.Stm1e:
                    return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Stm1e;
                case RateType.Sts1e:
                    return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Sts1e;
                case RateType.Sts3e:      
                    return Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.InterfaceType_Sts3;
                default:
                    Guard.Throw(new ApplicationException(string.Format("{0} is not supported for ConnectorType", rate)));
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the path title from the high-order name for the mode and adds the low-order name
        /// after a slash when a low-order type is set. Example: Sonet with LoType.None gives the
        /// STS string alone. Sdh with a low-order type gives the AU string, "/", then the TU
        /// string. A mode other than Sonet or Sdh goes to Guard.Throw, and if that returns, the
        /// empty title is returned.
        /// </summary>
        private static string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType)
        {
            var title = string.Empty;

            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                title = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.STS;
                title += loType != LoType.None ? "/" + Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VT : "";
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                title = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.AU;
                title += loType != LoType.None ? "/" + Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.TU : "";
            }
            else
            {
                Guard.Throw(new ApplicationException(string.Format("{0} is not supported for SonetSdhMode", sonetSdhMode)));
            }

            return title;
        }

        /// <summary>
        /// Looks up the display text for the mapping through a new valid-list reference built with
        /// the globalization processor. SonetDsnCoupledSignalStructureAreaPresenter builds the same
        /// reference with the same false and true arguments.
        /// </summary>
        private static string GetFramingTitle(Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            var optValidMappingsReferenceList = new ValidListReferenceDsnPdhMappings(false, true, layerAndMappingGlobalizationProcessor);
            return optValidMappingsReferenceList.GetString(mapping);
        }

        /// <summary>
        /// Overridden as a plain auto-property that the layout update sets; it keeps its default
        /// until the first update with content.
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx
        { get; set; }

        /// <summary>
        /// Only this class can set it, from the Tx DSn/PDH mapping in the layout update.
        /// </summary>
        public Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhMapping DsnPdhMappingTx
        { get; private set; }
        
    }
}
