using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region SonetSdhBertThroughScenarioReportLayoutOrganizer

    /// <summary>
    /// Concrete implementation of the reports contents to be set up for SonetSdh BER through test plan.
    /// </summary>
    sealed class SonetSdhBertThroughScenarioReportLayoutOrganizer : SonetSdhBertScenarioReportLayoutOrganizer
    {
        #region Member data
        /// <summary>
        /// Represents the SonetSdh interface report builder associated with a specific instance of the through interface configuration.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigReportSectionBuilder;

        /// <summary>
        /// Represents the pattern report builder associated with a specific instance of the pattern configuration.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;

        /// <summary>
        /// Represents the clock synchronization report builder associated with a singleton of the clock synchronization configuration.
        /// </summary>
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        /// <summary>
        /// Represents the HOP/LOP report builder associated with a specific instance of the through interface configuration.
        /// </summary>
        private IApplicationReportSectionBuilder m_hoLoReportSectionBuilder;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new <see cref="SonetSdhBertThroughScenarioReportLayoutOrganizer"/> instance.
        /// </summary>
        /// <param name="testScenarioID">Specifies the unique identifier of this <see cref="SonetSdhBertThroughScenarioReportLayoutOrganizer"/>.</param>
        /// <param name="serviceProvider"> This is used to make the call to MVP layer.</param>
        /// <param name="reportStructureAdaptiveContent">Specifies the report structure adaptive updater.</param>
        /// <param name="sonetSdhBertDecoupledAdaptiveContentController">Specifies the sonet sdh ber decoupled adaptive updater.</param>
        public SonetSdhBertThroughScenarioReportLayoutOrganizer(OrganizationID testScenarioID, IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
                                                     IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
                                                     IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController,
                                                     ISonetSdhFeatureReportLayoutOrganizer sonetSdhLayoutOrganizer,
                                                     IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
                                                     IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
                                                     IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
                                                     ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
                                                     IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController) :
            base(testScenarioID, serviceProvider, reportStructureAdaptiveContent, sonetSdhBertDecoupledAdaptiveContentController,
                 sonetSdhLayoutOrganizer, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer, patternRxLiveAdaptiveContentController, 
                 DirectionConfiguration.RxOnly)
        {
        }

        #endregion

        #region SonetSdhBertScenarioReportLayoutOrganizer

        /// <summary>
        /// Initializes SonetSdh BER through telecom application report.
        /// </summary>
        /// <param name="sonetSdhBertDecoupledAdaptiveContentController">Specifies the sonet sdh ber decoupled adaptive updater.</param>
        protected override void OnSonetSdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            // Every view ID is scoped to this scenario's OrganizationID, so sections of different
            // scenario instances do not collide in the registration.
            ViewID interfaceConfigReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(ThroughInterfaceConfigurationReportSection),
                new ViewContext(OrganizationID));

            // The interface section is built from the connector Tx/Rx setup provider, not from a
            // SonetSdh provider, because its presence depends on the Rx connector type.
            m_interfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ThroughInterfaceConfigurationReportSection, ThroughInterfaceConfigurationReportPresenter,
                IConnectorTxRxSetupModelProvider, IThroughInterfaceConfigurationControlReportView>(
                interfaceConfigReportSectionViewId);

            ViewID patternReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(PatternReportSection), new ViewContext(OrganizationID));

            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternReportSection,
                PatternReportSectionPresenter, IPatternConfigurationRxModelProvider, IPatternReportView>(
                patternReportSectionViewId);

            ViewID clockSyncReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(ClockSyncReportSection), new ViewContext(OrganizationID));

            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<ClockSyncReportSection,
                ClockSyncReportPresenter, IClockSyncReportModelProvider, IClockSyncReportView>(
                clockSyncReportSectionViewId);

            ViewID hoLoReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection),
                new ViewContext(OrganizationID));

            m_hoLoReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter,
                                    ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider,
                                    ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>(
                                    hoLoReportSectionViewId);

            // Pattern and clock sync sections are static: they are added on activate and removed
            // on deactivate, independent of adaptive content.
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            // Interface and HOP/LOP sections are dynamic: whether they appear, and their titles,
            // are decided in OnSonetSdhBertTelecomAppUpdateLayout from the adaptive content.
            RegisterDynamicReportSectionBuilder(interfaceConfigReportSectionViewId, m_interfaceConfigReportSectionBuilder,
                sonetSdhBertDecoupledAdaptiveContentController);

            RegisterDynamicReportSectionBuilder(hoLoReportSectionViewId, m_hoLoReportSectionBuilder,
                sonetSdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Uninitializes SonetSdh BER through telecom application report.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUninitialize()
        {
            // Dropping the builders here means activate, deactivate or update layout must not run
            // again until the next initialize, or they hit a null reference.
            m_interfaceConfigReportSectionBuilder = null;
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
            m_hoLoReportSectionBuilder = null;
        }

        /// <summary>
        /// Deactivates SonetSdh BER through telecom application report.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppDeactivate()
        {
            // Removes only the two static sections; the dynamic sections are managed through
            // UpdateDynamicContentWorkspace.
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        /// <summary>
        /// Activates SonetSdh BER through telecom application report.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppActivate()
        {
            // The last argument is the ordinal within the test setup workspace: interface and
            // HOP/LOP sections take 1, pattern 2, clock sync 3.
            IReportListViewInfo patternReportViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,  // isListNumbered
                TitleNumberingMode.Disabled,  // numberingMode
                TitleIndentationMode.ExtendFromParent,  // indentationMode
                true,  // isTitleVisible
                Pattern.Properties.LanguageResources.Pattern + " " + Connectors.Properties.LanguageResources.RxCaption,  // titleText
                false,  // isExpanded                
                2);

            SectionRegistration.Add(m_patternReportSectionBuilder, patternReportViewInfo, TestSetupWorkspaceID);

            IReportListViewInfo clockSyncReportViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,  // isListNumbered
                TitleNumberingMode.Disabled,  // numberingMode
                TitleIndentationMode.ExtendFromParent,  // indentationMode
                true,  // isTitleVisible
                Clock.Properties.LanguageResources.ClockSync,  // titleText
                false,  // isExpanded                
                3);

            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncReportViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Updates SonetSdhBer telecom application report layout.
        /// </summary>
        /// <param name="content">Content used to update the report layout.</param>
        /// <param name="sonetSdhBertDecoupledAdaptiveContentController">Specifies the sonet sdh ber decoupled adaptive updater.</param>
        protected override void OnSonetSdhBertTelecomAppUpdateLayout(ISonetSdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            // With null content the map stays empty, so the update removes both dynamic sections
            // from the workspace.
            Dictionary<ViewID, IReportSectionViewInfo> sectionViewInfoMap = new Dictionary<ViewID, IReportSectionViewInfo>();
            if (content != null)
            {
                //For SdhSonetBERThrough scenario, Tx and Rx will always have the same SonetSdhMode and RateType, therefore, 
                //only using Rx adaptive content will suffice.
                SonetSdhModeTx = content.RxSonetSdh.SonetSdhMode;

                // The interface section is shown only for electrical Rx connectors; for other
                // connectors no entry is added and the section is hidden.
                if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                {
                    IReportListViewInfo interfaceConfigWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
   true,  // isListNumbered
   TitleNumberingMode.Disabled,  // numberingMode
   TitleIndentationMode.ExtendFromParent,  // indentationMode                       
   true,  // isTitleVisible
   GetInterfaceConfigTitle(content.RxSonetSdh.RateType),  // titleText
   false,  // isExpanded                
   1);

                    // The interface and HOP/LOP entries both use ordinal 1.
                    sectionViewInfoMap.Add(m_interfaceConfigReportSectionBuilder.ViewID, interfaceConfigWorkspaceViewInfo);
                }

                // The HOP/LOP section is always present whenever content is available, whatever
                // the connector type.
                IReportListViewInfo hoLoReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,  // isListNumbered
                        TitleNumberingMode.Disabled,  // numberingMode
                        TitleIndentationMode.ExtendFromParent,  // indentationMode
                        true,  // isTitleVisible
                        GetHoLoTitle(content.RxSonetSdh.SonetSdhMode, content.RxSonetSdh.LoType),  // titleText
                        false,  // isExpanded                
                        1);

                sectionViewInfoMap.Add(m_hoLoReportSectionBuilder.ViewID, hoLoReportSectionViewInfo);
            }

            // Called even with an empty map so that sections shown under earlier content are
            // withdrawn.
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, sectionViewInfoMap, sonetSdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Creates SonetSdh BER telecom application signal structure section builder. 
        /// </summary>
        /// <param name="signalStructureViewId">Represents the view id of the signal structure section builder.</param>
        /// <returns>SonetSdh BER telecom application signal structure section builder.</returns>
        protected override IApplicationReportSectionBuilder CreateSonetSdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId)
        {
            return ReportBuilderFactory.CreateApplicationReportSectionBuilder<
               ThroughSignalStructureAreaReportSection, SonetSdhBertThroughSignalStructureAreaReportPresenter,
               ISonetSdhBertThroughSignalStructureAreaReportModelProvider,
               IThroughSignalStructureAreaReportView>(signalStructureViewId);
        }

        /// <summary>
        /// Get interface config section title.
        /// </summary>
        /// <param name="rate">Represents the SONET/SDH connection type.</param>
        /// <returns>The interface config section title.</returns>
        private string GetInterfaceConfigTitle(RateType rate)
        {
            // Only four rates have a title; anything else falls through to the guard.
            switch(rate)
            {
                case RateType.Stm0e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Stm0e;
                case RateType.Stm1e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Stm1e;
                case RateType.Sts1e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Sts1e;
                case RateType.Sts3e:
                    return Connectors.Properties.LanguageResources.InterfaceType_Sts3;
            }

            // If Guard.Throw returns, the title is an empty string.
            Guard.Throw(new ApplicationException(string.Format("{0} is not supported for ConnectorType", rate)));

            return String.Empty;
        }

        private string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType)
        {
            string hoLoTitle = String.Empty;

            // Sonet yields "STS Rx", plus "/VT Rx" when a low-order type is set; Sdh yields "AU
            // Rx", plus "/TU Rx" likewise.
            if (SonetSdhMode.Sonet == sonetSdhMode)
            {
                hoLoTitle = SonetSdh.Properties.LanguageResources.STS + " " + Connectors.Properties.LanguageResources.RxCaption;
                // LoType.None means only the high-order path is configured, so the low-order
                // part of the title is left off.
                hoLoTitle += loType != LoType.None ? ("/" + SonetSdh.Properties.LanguageResources.VT + " " + Connectors.Properties.LanguageResources.RxCaption)  : "";                
            }
            else if (SonetSdhMode.Sdh == sonetSdhMode)
            {
                hoLoTitle = SonetSdh.Properties.LanguageResources.AU + " " + Connectors.Properties.LanguageResources.RxCaption;
                hoLoTitle += loType != LoType.None ? ("/" + SonetSdh.Properties.LanguageResources.TU + " " + Connectors.Properties.LanguageResources.RxCaption) : "";
            }
            else
            {
                // Any mode other than Sonet or Sdh reaches the guard; if it returns, the title
                // stays empty.
                Guard.Throw(new ApplicationException(String.Format("{0} is not supported for SonetSdhMode", sonetSdhMode)));
            }

            return hoLoTitle;
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// Sonet Sdh Mode for Transmission
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx { get; set; }

        #endregion        
    }

    #endregion
}
