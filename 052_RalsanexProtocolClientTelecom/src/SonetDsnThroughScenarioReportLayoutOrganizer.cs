/*
 * Builds the report sections for a receive-only SONET/SDH plus DSn/PDH scenario and decides which
 * of them appear in the report workspaces. The work follows the lifecycle hooks. The
 * pre-initialize hook creates the signal structure builder, and the initialize hook creates five
 * more builders: pattern and clock sync are registered as static, while interface configuration,
 * Ho/Lo and framing are registered as dynamic against the adaptive content controller. Activate
 * places the static sections and Deactivate removes them. Each layout update rebuilds the dynamic
 * set from the received Rx content, and post-uninitialize drops all builder references. The six
 * builder fields are the shared state, so activation, deactivation and a layout update with
 * content all need the initialize hooks to have run first.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using ConnectorUtil = Ralsanex.Protocol.Instrument.TFConnectorTypes.ConnectorUtil;
using ConnectorResources = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources;
using SonetSdhResources = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources;
using PatternResources = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;
using ClockResources = Ralsanex.Protocol.Client.Clock.Properties.LanguageResources;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Also implements IRxFramingConfigurationLayoutParam. The two public properties near the end
    /// of the class are refreshed from the Rx content on every layout update that has content.
    /// </summary>
    internal sealed class SonetDsnThroughScenarioReportLayoutOrganizer : SonetDsnScenarioReportLayoutOrganizer,
                                                                         IRxFramingConfigurationLayoutParam
    {
        #region MEMBERS

        /// <summary>
        /// Created in the pre-initialize hook rather than with the others, and registered as a
        /// static builder.
        /// </summary>
        private IApplicationReportSectionBuilder m_signalStructureSectionBuilder;

        /// <summary>
        /// Set in OnSonetDsnTelecomAppInitialize. Interface configuration, Ho/Lo and framing are
        /// dynamic sections keyed by their ViewID in layout updates; pattern and clock sync are
        /// static sections placed on activation.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;
        private IApplicationReportSectionBuilder m_hoLoReportSectionBuilder;
        private IApplicationReportSectionBuilder m_framingConfigReportSectionBuilder;
        #endregion

        /// <summary>
        /// Passes every collaborator to the base unchanged, and fixes the direction to
        /// DirectionConfiguration.RxOnly together with a literal true flag.
        /// </summary>
        public SonetDsnThroughScenarioReportLayoutOrganizer(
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
            : base(testScenarioID,
                   serviceProvider,
                   reportStructureAdaptiveContent,
                   sonetDsnDecoupledAdaptiveContentController,
                   sonetSdhLayoutOrganizer,
                   dsnPdhLayoutOrganizer,
                   connectorLayoutOrganizer,
                   clockSyncLayoutOrganizer,
                   patternLayoutOrganizer,
                   testCaseHandlerLayoutOrganizer,
                   patternRxLiveAdaptiveContentController,
                   DirectionConfiguration.RxOnly,
                   true)
        {
        }

        #region ORGANIZER MANAGEMENT

        /// <summary>
        /// Each builder is created from a view ID made from its section type and a ViewContext on
        /// OrganizationID, and is typed by section, presenter, model provider and view. The local
        /// IDs are used only for registration here; later code reads them back through each
        /// builder's ViewID.
        /// </summary>
        protected override void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            // Interface Configuration
            var interfaceConfigViewID = ReportBuildingServices.CreateViewID(typeof(ThroughInterfaceConfigurationReportSection), new ViewContext(OrganizationID));

            m_interfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <ThroughInterfaceConfigurationReportSection, ThroughInterfaceConfigurationReportPresenter,
            IConnectorTxRxSetupModelProvider, IThroughInterfaceConfigurationControlReportView>(interfaceConfigViewID);

            // Pattern
            var patternViewID = ReportBuildingServices.CreateViewID(typeof(PatternReportSection), new ViewContext(OrganizationID));

            // The pattern section is bound to the Rx pattern configuration model provider only,
            // which matches the receive-only direction passed to the base.
            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <PatternReportSection, PatternReportSectionPresenter,
            IPatternConfigurationRxModelProvider, IPatternReportView>(patternViewID);

            // Clock Sync
            var clockSyncViewID = ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection), new ViewContext(OrganizationID));

            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <ClockSyncReportSection, ClockSyncReportPresenter,
            IClockSyncReportModelProvider, IClockSyncReportView>(clockSyncViewID);

            // Ho/Lo
            var hoLoViewID = ReportBuildingServices.CreateViewID(typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection), new ViewContext(OrganizationID));

            // The Ho/Lo section pairs the coupled presenter with the Rx-side model provider.
            m_hoLoReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <SonetSdhHopLopInterfaceConfigurationReportSectionReportSection, SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter,
            ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider, ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>(hoLoViewID);

            // Framing
            var framingViewId = ReportBuildingServices.CreateViewID(typeof(FramingConfigurationReportSection), new ViewContext(OrganizationID));

            // Framing uses the Rx framing presenter. Its section title is computed separately by
            // GetFramingTitle on each layout update.
            m_framingConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <FramingConfigurationReportSection, RxFramingConfigurationReportPresenter,
            IRxFramingConfigurationReportModelProvider, IFramingConfigurationReportView>(framingViewId);

            // Register builders
            {
                // Static builders are registered without the adaptive controller. They reach a
                // workspace only when OnSonetDsnTelecomAppActivate adds them.
                RegisterStaticBuilder(m_patternReportSectionBuilder);
                RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

                // Dynamic builders are registered under their view ID with the controller. Whether
                // each one appears, and under which title, is decided per update in
                // OnSonetDsnTelecomAppUpdateLayout, which keys them by builder ViewID.
                RegisterDynamicReportSectionBuilder(framingViewId, m_framingConfigReportSectionBuilder, sonetDsnDecoupledAdaptiveContentController);
                RegisterDynamicReportSectionBuilder(interfaceConfigViewID, m_interfaceConfigReportSectionBuilder, sonetDsnDecoupledAdaptiveContentController);
                RegisterDynamicReportSectionBuilder(hoLoViewID, m_hoLoReportSectionBuilder, sonetDsnDecoupledAdaptiveContentController);
            }
        }

        /// <summary>
        /// The signal structure view ID uses a list-workspace context built by appending a suffix
        /// to OrganizationID. For example, an OrganizationID that renders as "Org" gives the
        /// context string "Org/SignalStructureView".
        /// </summary>
        protected override void OnSonetDsnTelecomAppPreInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            var ctrlStructureViewID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(OrganizationID + "/SignalStructureView"));

            m_signalStructureSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
            <ThroughSignalStructureAreaReportSection, SonetDsnThroughSignalStructureAreaReportPresenter, 
            ISonetDsnThroughSignalStructureAreaReportModelProvider, IThroughSignalStructureAreaReportView>(ctrlStructureViewID);

            // Registered as static and placed into SignalStructureWorkspaceID when the organizer
            // is activated.
            RegisterStaticBuilder(m_signalStructureSectionBuilder);
        }

        /// <summary>
        /// Clears all six references. After this runs, Activate, Deactivate, and a layout update
        /// with content would all dereference null, so a fresh initialize must come first.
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
        /// Removes the signal structure, pattern and clock sync sections added in Activate.
        /// </summary>
        protected override void OnSonetDsnTelecomAppDeactivate()
        {
            // Removal looks up each builder's ViewID, so this must run before post-uninitialize
            // nulls the fields. The three dynamic sections are not removed here; they are managed
            // through UpdateDynamicContentWorkspace.
            SectionRegistration.Remove(m_signalStructureSectionBuilder.ViewID);
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        protected override void OnSonetDsnTelecomAppActivate()
        {
            // The signal structure section uses the view info and workspace supplied by the base.
            // Pattern and clock sync go to TestSetupWorkspaceID, which is the same workspace that
            // the dynamic sections are written into.
            SectionRegistration.Add(m_signalStructureSectionBuilder, SignalStructureViewInfo, SignalStructureWorkspaceID);

            //
            // Patterns
            //
            IReportListViewInfo patternViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                                                      PatternResources.Pattern + " " + ConnectorResources.RxCaption, false, 2);

            // The pattern title joins the Pattern caption and the Rx caption with a space. The
            // trailing integer is 2 here and 3 for clock sync, against 1 for interface
            // configuration and Ho/Lo and 2 for framing.
            SectionRegistration.Add(m_patternReportSectionBuilder, patternViewInfo, TestSetupWorkspaceID);

            //
            // Clock Sync
            //
            IReportListViewInfo clockSyncViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                                                       ClockResources.ClockSync, false, 3);

            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncViewInfo, TestSetupWorkspaceID);
        }

        protected override void OnSonetDsnTelecomAppUpdateLayout(ISonetDsnScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            // Built fresh on each call. When content is null it stays empty, and the workspace
            // update below receives no dynamic sections at all.
            var dynamicReportSections = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (content != null)
            {
                // Both layout parameters are taken from the Rx part of the content, including the
                // one named for Tx.
                SonetSdhModeTx = content.RxSonetSdh.SonetSdhMode;

                DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // Interface Configuration
                if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType)) // no IfConfig for Optical rx
                {
                    // The title comes from GetInterfaceConfigTitle, which accepts only the four
                    // electrical rates listed there. An electrical connector with any other rate
                    // therefore fails here, not silently.
                    IReportListViewInfo interfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                                                             GetInterfaceConfigTitle(content.RxSonetSdh.RateType), false,
                                                                                                             1);

                    dynamicReportSections.Add(m_interfaceConfigReportSectionBuilder.ViewID, interfaceConfigViewInfo);
                }

                // Ho/Lo
                var hoLoViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                                      GetHoLoTitle(content.RxSonetSdh.SonetSdhMode, content.RxSonetSdh.LoType), false, 1);
                // The Ho/Lo section is added whenever content is present. Its title depends on the
                // mode and on whether a low-order type is set.
                dynamicReportSections.Add(m_hoLoReportSectionBuilder.ViewID, hoLoViewInfo);
                
                // Framing Configuration
                {
                    var framingViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                                                                    GetFramingTitle(content.RxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor), false, 2);
                    // Dictionary.Add throws on a duplicate key, so the three dynamic builders must
                    // have distinct ViewIDs for one update to succeed.
                    dynamicReportSections.Add(m_framingConfigReportSectionBuilder.ViewID, framingViewInfo);
                }
            }

            // Called even when content is null, with whatever sections were collected, so the
            // workspace always receives the current dynamic set.
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, dynamicReportSections, sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Holds the Rx SONET/SDH mode from the latest layout update that had content.
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx { get; set; }

        /// <summary>
        /// Written only in OnSonetDsnTelecomAppUpdateLayout, from content.RxDsnPdh.Mapping, and
        /// read-only from outside.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingRx { get; private set; }
        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Maps one rate to one localized title. For example, RateType.Stm1e yields
        /// ConnectorResources.InterfaceType_Stm1e. Any rate without a case goes to the default
        /// branch.
        /// </summary>
        private string GetInterfaceConfigTitle(RateType rate)
        {
            switch (rate)
            {
                case RateType.Stm0e:
                    return ConnectorResources.InterfaceType_Stm0e;

                case RateType.Stm1e:
                    return ConnectorResources.InterfaceType_Stm1e;

                case RateType.Sts1e:
                    return ConnectorResources.InterfaceType_Sts1e;

                case RateType.Sts3e:
                    return ConnectorResources.InterfaceType_Sts3;

                default:
                    // The return after Guard.Throw satisfies the compiler's rule that every path
                    // returns, since Guard.Throw is an ordinary method call to it.
                    Guard.Throw(new ApplicationException($"{rate} is not supported for ConnectorType"));
                    return String.Empty;
            }
        }

        /// <summary>
        /// Title example for SONET with a low-order type set: "STS Rx/VT Rx"; with LoType.None only
        /// "STS Rx". SDH gives AU and TU in the same shape.
        /// </summary>
        private string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType)
        {
            // Stays empty if the mode is neither Sonet nor Sdh and Guard.Throw returns.
            var CarType = string.Empty;
            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                CarType = SonetSdhResources.STS + " " + ConnectorResources.RxCaption;
                CarType += loType != LoType.None ? "/" + SonetSdhResources.VT + " " + ConnectorResources.RxCaption : "";
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                CarType = SonetSdhResources.AU + " " + ConnectorResources.RxCaption;
                CarType += loType != LoType.None ? "/" + SonetSdhResources.TU + " " + ConnectorResources.RxCaption : "";
            }
            else
            {
                // Any mode other than Sonet or Sdh is rejected here.
                Guard.Throw(new ApplicationException($"{sonetSdhMode} is not supported for SonetSdhMode"));
            }
            return CarType;
        }
                                                                                                 
        /// <summary>
        /// Builds a new lookup on every call with the same (false, true, processor) arguments that
        /// SonetDsnThroughSignalStructureAreaPresenter uses for its Mapping2 text. As a result, the
        /// report's framing title and the panel's DSn/PDH mapping text come from the same lookup
        /// setup.
        /// </summary>
        private static string GetFramingTitle(DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            var ValidListReferenceDsnPdhMappings = new ValidListReferenceDsnPdhMappings(false, true, layerAndMappingGlobalizationProcessor);

            return ValidListReferenceDsnPdhMappings.GetString(mapping);
        }
        #endregion
    }
}
