/*
 * Builds the report layout for the coupled SONET/SDH BERT scenario, where the Tx side's settings
 * decide the titles and which sections appear. Initialize creates four report section builders.
 * Pattern and clock-sync are registered as static sections, placed in the test setup workspace on
 * Activate and removed on Deactivate. Interface configuration and HO/LO path sections are dynamic:
 * each layout update rebuilds the set shown from the current adaptive content. The builder fields
 * are null before Initialize and after Uninitialize, and the Activate, Deactivate and UpdateLayout
 * hooks dereference them.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The base receives DirectionConfiguration.BothCoupled, and this class overrides only the base
    /// hooks, the signal-structure builder factory and the Tx mode property.
    /// </summary>
    internal sealed class SonetSdhBertCoupledScenarioReportLayoutOrganizer : SonetSdhBertScenarioReportLayoutOrganizer
    {
        /// <summary>
        /// Builders are created in OnSonetSdhBertTelecomAppInitialize and nulled in
        /// OnSonetSdhBertTelecomAppUninitialize. Each builder's ViewID is the key for adding,
        /// removing and showing its section.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;
        private IApplicationReportSectionBuilder m_hoLoReportSectionBuilder;

        /// <summary>
        /// Passes DirectionConfiguration.BothCoupled to the base; the other arguments are forwarded
        /// unchanged.
        /// </summary>
        public SonetSdhBertCoupledScenarioReportLayoutOrganizer(OrganizationID testScenarioID,
                                                                IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
                                                                IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
                                                                IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController,
                                                                ISonetSdhFeatureReportLayoutOrganizer sonetSdhLayoutOrganizer,
                                                                IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
                                                                IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
                                                                IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
                                                                ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
                                                                IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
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
                   DirectionConfiguration.BothCoupled)
        {
        }

        /// <summary>
        /// Every ViewID is made from the section type plus a ViewContext over this organizer's
        /// OrganizationID, so the same section type gets a distinct ID in each scenario
        /// organization. The controller argument is handed on to the dynamic registrations.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            ViewID interfaceConfigReportSectionViewID = ReportBuildingServices.CreateViewID(typeof(InterfaceConfigurationReportSection), new ViewContext(OrganizationID));

            // The interface configuration section uses the coupled presenter with an
            // electrical-interface view. UpdateLayout lists it only when the Tx connector is
            // electrical.
            m_interfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<InterfaceConfigurationReportSection,
                                                                                                               CoupledInterfaceConfigurationReportPresenter,
                                                                                                               IConnectorTxRxSetupModelProvider,
                                                                                                               ICoupledElectricalInterfaceConfigurationControlReportView>(interfaceConfigReportSectionViewID);


            ViewID patternReportSectionViewID = ReportBuildingServices.CreateViewID(typeof(PatternReportSection), new ViewContext(OrganizationID));
            // The pattern section reads its model through the Rx pattern configuration provider,
            // even though the layout titles follow the Tx side.
            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternReportSection,
                                                                                                       PatternReportSectionPresenter,
                                                                                                       IPatternConfigurationRxModelProvider,
                                                                                                       IPatternReportView
                                                                                                    >(patternReportSectionViewID);
                     

            ViewID clockSyncReportSectionViewID = ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection), new ViewContext(OrganizationID));
            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<ClockSyncReportSection,
                                                                                                         ClockSyncReportPresenter,
                                                                                                         IClockSyncReportModelProvider,
                                                                                                         IClockSyncReportView>(clockSyncReportSectionViewID);

            // The HO/LO path section pairs a coupled presenter with an Rx model provider.
            // UpdateLayout includes it whenever adaptive content is present.
            ViewID hoLoReportSectionViewID = ReportBuildingServices.CreateViewID(typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection), new ViewContext(OrganizationID));
            m_hoLoReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                                                                                                         SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter,
                                                                                                         ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider,
                                                                                                         ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>(hoLoReportSectionViewID);


            // Static builders are only registered here. Their placement in the workspace happens
            // in OnSonetSdhBertTelecomAppActivate.
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            // Dynamic builders are bound to the adaptive content controller by their ViewID. They
            // appear only when UpdateDynamicContentWorkspace receives a map containing that ID.
            RegisterDynamicReportSectionBuilder(interfaceConfigReportSectionViewID, m_interfaceConfigReportSectionBuilder, sonetSdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(hoLoReportSectionViewID, m_hoLoReportSectionBuilder, sonetSdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Places the traces and labels section of the SONET/SDH organizer in the test setup
        /// workspace at report position 3.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppPreInitialize()
        {
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupSectionWorkspaceID = TestSetupWorkspaceID;
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupReportPosition = 3;
        }

        /// <summary>
        /// Drops the builder references. After this, Activate, Deactivate and UpdateLayout would
        /// dereference null fields.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUninitialize()
        {
            m_interfaceConfigReportSectionBuilder = null;
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
            m_hoLoReportSectionBuilder = null;
        }

        /// <summary>
        /// Only the two static sections are removed here. The dynamic sections stay governed by
        /// UpdateLayout.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppDeactivate()
        {
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        /// <summary>
        /// Adds the static sections to the test setup workspace: pattern at position 2 and clock
        /// sync at position 3, with titles taken from the Pattern and Clock language resources and
        /// title numbering disabled.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppActivate()
        {
            IReportListViewInfo patternViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Pattern.Properties.LanguageResources.Pattern, false, 2);
            SectionRegistration.Add(m_patternReportSectionBuilder, patternViewInfo, TestSetupWorkspaceID);

            IReportListViewInfo clockSyncViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Clock.Properties.LanguageResources.ClockSync, false, 3);
            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Builds a new map on every call, so sections left out of it are not carried over from the
        /// previous update. For example, an electrical STS-1e Tx in SONET mode with a VT low-order
        /// type yields two entries at position 1, titled InterfaceType_Sts1e and "STS/VT". An
        /// optical Tx yields only the HO/LO entry.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUpdateLayout(ISonetSdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            Dictionary<ViewID, IReportSectionViewInfo> dynamicSectionsMap = new Dictionary<ViewID, IReportSectionViewInfo>();

            // With null content, SonetSdhModeTx keeps its previous value and an empty map is
            // passed on.
            if (content != null)
            {
                // Stores the Tx mode through the overridden property, so it reflects the latest
                // non-null content.
                SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;
                if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                {
                    // Rates outside the four cases in GetInterfaceConfigTitle reach Guard.Throw
                    // there.
                    IReportListViewInfo interfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, GetInterfaceConfigTitle(content.TxSonetSdh.RateType), false, 1);
                    dynamicSectionsMap.Add(m_interfaceConfigReportSectionBuilder.ViewID, interfaceConfigViewInfo);
                }

                // Added for any non-null content. GetHoLoTitle hands modes other than Sonet or Sdh
                // to Guard.Throw.
                IReportListViewInfo hoLoViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, GetHoLoTitle(content.TxSonetSdh.SonetSdhMode, content.TxSonetSdh.LoType), false, 1);
                dynamicSectionsMap.Add(m_hoLoReportSectionBuilder.ViewID, hoLoViewInfo);

            }
            // Called even when the map is empty, so the workspace is always updated with the
            // current set, including none.
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, dynamicSectionsMap, sonetSdhBertDecoupledAdaptiveContentController);

        }

        /// <summary>
        /// Supplies the coupled signal-structure section, presenter, model provider and view for
        /// the base to use with the ViewID it passes in.
        /// </summary>
        protected override IApplicationReportSectionBuilder CreateSonetSdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId)
        {
            return ReportBuilderFactory.CreateApplicationReportSectionBuilder<CoupledSignalStructureAreaReportSection,
                                                                              SonetSdhBertCoupledSignalStructureAreaReportPresenter,
                                                                              ISonetSdhBertCoupledSignalStructureAreaReportModelProvider,
                                                                              ICoupledSignalStructureAreaReportView>(signalStructureViewId);
        }

        /// <summary>
        /// Maps the four electrical rates to connector resource strings. Sts3e maps to the
        /// InterfaceType_Sts3 resource.
        /// </summary>
        private string GetInterfaceConfigTitle(RateType rate)
        {
            switch (rate)
            {
                case RateType.Sts1e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Sts1e;
                case RateType.Stm0e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Stm0e;
                case RateType.Stm1e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Stm1e;
                case RateType.Sts3e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Sts3;

                // The exception message names the unsupported rate. String.Empty is returned only
                // if Guard.Throw returns.
                default:
                    Guard.Throw(new ApplicationException(String.Format("{0} is not supported for ConnectorType",rate)));
                    return String.Empty;
            }
        }

        /// <summary>
        /// Builds the path-level title. For example, STS mode with a low-order type other than Non
        /// gives "STS/VT", and AU mode with LoType.None gives just the AU text.
        /// </summary>
        private string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType)
        {
            // Starts empty, so a mode other than Sonet or Sdh returns an empty caption if
            // Guard.Throw returns.
            string caption = String.Empty;
            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                caption = SonetSdh.Properties.LanguageResources.STS;
                // The "/VT" suffix is added for any LoType other than None.
                caption += (loType != LoType.None) ? "/" + SonetSdh.Properties.LanguageResources.VT : "";
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                caption = SonetSdh.Properties.LanguageResources.AU;
                // SDH works the same way as SONET, with AU and TU resources in place of STS and
                // VT.
                caption += (loType != LoType.None) ? "/" + SonetSdh.Properties.LanguageResources.TU : "";
            }
            else
            {
                Guard.Throw(new ApplicationException(String.Format("{0} is not supported for SonetSdhMode", sonetSdhMode)));
            }
            return caption;
        }

        /// <summary>
        /// Plain auto-property overriding the base. OnSonetSdhBertTelecomAppUpdateLayout sets it
        /// from the Tx content.
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx
        {
            get;
            set;
        }
    }
}
