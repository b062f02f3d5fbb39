/*
 * Builds and maintains the report layout for a DSN/PDH BERT scenario in which the Tx and Rx sides
 * may carry different mappings. Initialization creates one section builder per report section and
 * keys each by a ViewID. The pattern and clock sync builders are registered as static sections.
 * The four physical-interface builders and the two muxed builders are registered as dynamic
 * sections tied to the adaptive content controller. Activation places the static sections in the
 * test setup workspace and deactivation removes them, while each layout update chooses which
 * dynamic sections appear from the current Tx and Rx mappings. Initialization must run before
 * activation, deactivation or a layout update, because all three dereference the builder fields
 * that uninitialization sets back to null.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Client.Clock;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Kernos.UI.Framework;
    using System;
    using System.Collections.Generic;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    internal sealed class DsnPdhBertDecoupledScenarioReportLayoutOrganizer : DsnPdhBertScenarioReportLayoutOrganizer, IDecoupledPhysicalInterfaceConfigurationLayoutParam,
         ITxPhysicalInterfaceConfigurationLayoutParam, IRxPhysicalInterfaceConfigurationLayoutParam, IDecoupledFramingConfigurationLayoutParam,
        IRxFramingConfigurationLayoutParam, ITxFramingConfigurationLayoutParam, IFractionalConfigurationLayoutParam, ILayoutParameterProvider
    {
        /// <summary>
        /// Tx and Rx physical-interface builders exist for both DSN and PDH. A layout update puts
        /// only one of the two Tx builders and only one of the two Rx builders into the workspace,
        /// chosen by that direction's mapping.
        /// </summary>
        private IApplicationReportSectionBuilder m_txDsnPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_rxDsnPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_txPdhPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_rxPdhPhysicalInterfaceConfigReportSectionBuilder;
        /// <summary>
        /// Muxed configuration builders. The pairs of mappings that the DSN and PDH title helpers
        /// accept never overlap, so at most one of these two builders is shown after a layout
        /// update.
        /// </summary>
        private IApplicationReportSectionBuilder m_dsnMuxedConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_pdhMuxedConfigReportSectionBuilder;
        /// <summary>
        /// Static builders. They are registered once at initialization and added to or removed from
        /// the workspace on activation and deactivation, independent of the mappings.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        /// <summary>
        /// Passes DirectionConfiguration.BothDecoupled to the base, which sets this organizer apart
        /// from the coupled one that shares the same base.
        /// </summary>
        public DsnPdhBertDecoupledScenarioReportLayoutOrganizer(OrganizationID testScenarioID, IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer, IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer, IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer, ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
            : base(testScenarioID, serviceProvider, reportStructureAdaptiveContent, dsnPdhBertDecoupledAdaptiveContentController, dsnPdhLayoutOrganizer, connectorLayoutOrganizer,
            clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer, patternRxLiveAdaptiveContentController, DirectionConfiguration.BothDecoupled)
                                                                    
        {
        }

        /// <summary>
        /// Creates every section builder and registers it, so the builder fields and ViewIDs used
        /// later by activation, deactivation and layout updates exist only after this has run. Each
        /// builder pairs a section type with a presenter, a model provider interface and a view
        /// interface. It is keyed by the ViewID built just before it.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            //DSN Physical interface config section (TX and RX)
            ViewID txDsnInterfaceConfigViewID = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledDsnPhysicalInterfaceConfigurationReportSection), new ViewContext(OrganizationID + " Dsn Tx"));
            // Tx and Rx DSN share the section type and view interface. They differ only in the
            // presenter and in the context suffix, and that suffix is the only argument that
            // differs between the two CreateViewID calls.
            this.m_txDsnPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledDsnPhysicalInterfaceConfigurationReportSection, TxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter, 
                    IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDecoupledDsnPhysicalInterfaceConfigurationReportView>(txDsnInterfaceConfigViewID);

            // The " Dsn Rx" suffix is what separates this ViewID request from the Tx one above,
            // because both name the same section type.
            ViewID rxDsnInterfaceConfigViewID = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledDsnPhysicalInterfaceConfigurationReportSection), new ViewContext(OrganizationID + " Dsn Rx"));
            this.m_rxDsnPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder
                    <DecoupledDsnPhysicalInterfaceConfigurationReportSection, RxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter, 
                    IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDecoupledDsnPhysicalInterfaceConfigurationReportView>(rxDsnInterfaceConfigViewID);


            // PDH Physical interface config section (TX and RX)
            ViewID txPdhInterfaceConfigViewID = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledPdhPhysicalInterfaceConfigurationReportSection), new ViewContext(OrganizationID + " Pdh Tx"));
            // Same Tx/Rx split as for DSN, with the PDH section type and the Tx PDH presenter.
            this.m_txPdhPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledPdhPhysicalInterfaceConfigurationReportSection, TxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter, 
                    IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDecoupledPdhPhysicalInterfaceConfigurationReportView>(txPdhInterfaceConfigViewID);


            // The Rx counterpart of the Tx PDH builder, distinguished by the " Pdh Rx" context
            // suffix.
            ViewID rxPdhInterfaceConfigViewId = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledPdhPhysicalInterfaceConfigurationReportSection), new ViewContext(OrganizationID + " Pdh Rx"));
            this.m_rxPdhPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledPdhPhysicalInterfaceConfigurationReportSection, RxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter, 
                    IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDecoupledPdhPhysicalInterfaceConfigurationReportView>(rxPdhInterfaceConfigViewId);


            // DSN muxed config section DECOUPLED
            ViewID dsnMuxedControlViewId = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledDsnMuxedConfigReportSection), new ViewContext(OrganizationID));
            // Both muxed builders use the fully qualified Tx/Rx setup model provider and the
            // shared muxed view interface. Their ViewContext carries no suffix, so their two
            // section types are the only difference between their CreateViewID calls.
            this.m_dsnMuxedConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledDsnMuxedConfigReportSection, DsnMuxedReportPresenter, 
                Ralsanex.Protocol.Client.DsnPdh.IDsnPdhTxRxSetupReportModelProvider, IDecoupledDsnPdhMuxedReportView>(dsnMuxedControlViewId);

            // PDH muxed config section DECOUPLED
            ViewID pdhMuxedControlViewId = this.ReportBuildingServices.CreateViewID(
                typeof(DecoupledPdhMuxedConfigReportSection), new ViewContext(OrganizationID));
            // The PDH muxed builder differs from the DSN one only in its section type and
            // presenter.
            this.m_pdhMuxedConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledPdhMuxedConfigReportSection, PdhMuxedReportPresenter, 
                Ralsanex.Protocol.Client.DsnPdh.IDsnPdhTxRxSetupReportModelProvider, IDecoupledDsnPdhMuxedReportView>(pdhMuxedControlViewId);

            // The pattern builder reads its data through the Rx pattern configuration model
            // provider.
            ViewID patternReportSectionID = this.ReportBuildingServices.CreateViewID(typeof(PatternReportSection), new ViewContext(OrganizationID));
            m_patternReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternReportSection, PatternReportSectionPresenter, 
                    IPatternConfigurationRxModelProvider, IPatternReportView>(patternReportSectionID);

            // The clock sync builder uses its own report model provider and view interface.
            ViewID clockSyncReportSectionID = this.ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection), new ViewContext(OrganizationID));
            m_clockSyncReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<ClockSyncReportSection, ClockSyncReportPresenter, 
                    IClockSyncReportModelProvider, IClockSyncReportView>(clockSyncReportSectionID);

            // Registering the static builders here does not place them in a workspace. That
            // happens only in the activation override.
            RegisterStaticBuilder(this.m_patternReportSectionBuilder);
            RegisterStaticBuilder(this.m_clockSyncReportSectionBuilder);

            // Each dynamic builder is tied to the same controller that is passed into the layout
            // update override, and the layout update picks which of these six builders appear.
            RegisterDynamicReportSectionBuilder(txDsnInterfaceConfigViewID, m_txDsnPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(rxDsnInterfaceConfigViewID, m_rxDsnPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(txPdhInterfaceConfigViewID, m_txPdhPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(rxPdhInterfaceConfigViewId, m_rxPdhPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(dsnMuxedControlViewId, m_dsnMuxedConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(pdhMuxedControlViewId, m_pdhMuxedConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Drops every builder reference. If activation, deactivation or a layout update is called
        /// afterwards without a new initialization, it dereferences a null field.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppUninitialize()
        {
            this.m_patternReportSectionBuilder = null;
            this.m_clockSyncReportSectionBuilder = null;
            this.m_txDsnPhysicalInterfaceConfigReportSectionBuilder = null;
            this.m_rxDsnPhysicalInterfaceConfigReportSectionBuilder = null;
            this.m_txPdhPhysicalInterfaceConfigReportSectionBuilder = null;
            this.m_rxPdhPhysicalInterfaceConfigReportSectionBuilder = null;
            this.m_dsnMuxedConfigReportSectionBuilder = null;
            this.m_pdhMuxedConfigReportSectionBuilder = null;
        }

        /// <summary>
        /// Removes only the two static sections from the registration. The dynamic
        /// physical-interface and muxed sections are left to the layout update path.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppDeactivate()
        {
            // Removal is keyed by the builder's ViewID, so the builder must still be set, which
            // means initialization must have run and uninitialization must not have run yet.
            SectionRegistration.Remove(this.m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(this.m_clockSyncReportSectionBuilder.ViewID);
        }

        /// <summary>
        /// Adds the two static sections to the test setup workspace with localized titles from the
        /// Pattern and Clock resources. It uses the same list settings as the dynamic sections,
        /// with trailing values 4 and 5, after the 1, 2 and 3 used for the Tx, Rx and muxed
        /// sections.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppActivate()
        {
            //TestSetup workspace, Static Section (ED round robin ID=4)
            IReportListViewInfo patternWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        global::Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources.Pattern,
                                                                                        false,
                                                                                        4u);
            // TestSetupWorkspaceID comes from the base organizer and is the same workspace that
            // the layout update refreshes.
            SectionRegistration.Add(this.m_patternReportSectionBuilder, patternWorkspaceViewInfo, TestSetupWorkspaceID);

            //TestSetup workspace, Static Section (ED round robin ID=5)
            IReportListViewInfo clockSyncWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        global::Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.ClockSync,
                                                                                        false,
                                                                                        5u);
            SectionRegistration.Add(this.m_clockSyncReportSectionBuilder, clockSyncWorkspaceViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Rebuilds the set of dynamic sections for the current content. It maps each chosen
        /// builder's ViewID to its view info and hands the whole map to the base in one call. When
        /// content is null, nothing is added and an empty map is still passed on.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            // Only ViewIDs added to this map are passed on, so any dynamic builder left out is not
            // part of this update.
            Dictionary<ViewID, IReportSectionViewInfo> viewIDAndReportSectionViewInfoDictionary = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (content != null)
            {
                // Both mapping properties are set before either direction is validated, so they
                // hold the new mappings even when one of the throws below aborts the update.
                this.DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                this.DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                //DSN/PDH physical Interface
                IReportListViewInfo txPhysicalInterfaceConfigViewInfo;
                IReportListViewInfo rxPhysicalInterfaceConfigViewInfo;

                // DSN is tested before PDH. Whichever test matches first decides which Tx
                // builder's ViewID goes into the map, with trailing value 1 and a title from the
                // Tx connector's interface type.
                if (DsnPdhUtil.IsDsn(content.TxDsnPdh.Mapping) == true) 
                {
                    txPhysicalInterfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        this.GetInterfaceConfigTitle(content.TxConnector.InterfaceType, TransmissionDirection.Tx, content.InterfaceNameGlobalizationProcessor),
                                                                                        false,
                                                                                        1u);
                    viewIDAndReportSectionViewInfoDictionary.Add(m_txDsnPhysicalInterfaceConfigReportSectionBuilder.ViewID,
                        txPhysicalInterfaceConfigViewInfo);
                }
                else if (DsnPdhUtil.IsPdh(content.TxDsnPdh.Mapping) == true)
                {
                    // Same view settings as the DSN branch. Only the map key changes, to the Tx
                    // PDH builder's ViewID.
                    txPhysicalInterfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        this.GetInterfaceConfigTitle(content.TxConnector.InterfaceType, TransmissionDirection.Tx, content.InterfaceNameGlobalizationProcessor),
                                                                                        false,
                                                                                        1u);
                    viewIDAndReportSectionViewInfoDictionary.Add(m_txPdhPhysicalInterfaceConfigReportSectionBuilder.ViewID,
                        txPhysicalInterfaceConfigViewInfo);
                }
                else
                {
                    // A Tx mapping that is neither DSN nor PDH aborts the update here.
                    // UpdateDynamicContentWorkspace is then never reached, so this call changes
                    // nothing in the workspace.
                    throw new ApplicationException(string.Format("DsnPdh selected mapping ({0})" +
                        "is neither PDH nor Dsn.", content.TxDsnPdh.Mapping));
                }


                // The Rx side mirrors the Tx side but uses the Rx connector's interface type, the
                // Rx direction in the title and trailing value 2.
                if (DsnPdhUtil.IsDsn(content.RxDsnPdh.Mapping) == true)
                {
                    rxPhysicalInterfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        this.GetInterfaceConfigTitle(content.RxConnector.InterfaceType, TransmissionDirection.Rx, content.InterfaceNameGlobalizationProcessor),
                                                                                        false,
                                                                                        2u);
                    viewIDAndReportSectionViewInfoDictionary.Add(m_rxDsnPhysicalInterfaceConfigReportSectionBuilder.ViewID,
                        rxPhysicalInterfaceConfigViewInfo);
                }
                else if (DsnPdhUtil.IsPdh(content.RxDsnPdh.Mapping) == true)
                {
                    // Same view settings as the Rx DSN branch, keyed by the Rx PDH builder's
                    // ViewID.
                    rxPhysicalInterfaceConfigViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        this.GetInterfaceConfigTitle(content.RxConnector.InterfaceType, TransmissionDirection.Rx, content.InterfaceNameGlobalizationProcessor),
                                                                                        false,
                                                                                        2u);
                    viewIDAndReportSectionViewInfoDictionary.Add(m_rxPdhPhysicalInterfaceConfigReportSectionBuilder.ViewID,
                        rxPhysicalInterfaceConfigViewInfo);
                }
                else
                {
                    // Same abort as for Tx. It is reached only after the Tx section was already
                    // added to the map, and that map is then discarded.
                    throw new ApplicationException(string.Format("DsnPdh selected mapping ({0})" +
                        "is neither PDH nor Dsn.", content.RxDsnPdh.Mapping));
                }

                // One variable serves as the out target for both helper calls. Each helper assigns
                // it on every path, so the second call overwrites whatever the first one left.
                string muxedTitle = string.Empty;
                //DSN Muxed config
                if (GetDsnMuxedControlInfo(content.TxDsnPdh.Mapping, content.RxDsnPdh.Mapping, out muxedTitle, content.LayerAndMappingGlobalizationProcessor))
                {
                    // For example, Tx E1 with Rx Ds3E1 makes the DSN helper return true with the
                    // E1 caption, so the DSN muxed section is added with trailing value 3, while
                    // the PDH helper rejects that pair.
                    IReportListViewInfo dsnmMuxedControlViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        muxedTitle,
                                                                                        false,
                                                                                        3u);

                    viewIDAndReportSectionViewInfoDictionary.Add(m_dsnMuxedConfigReportSectionBuilder.ViewID,
                        dsnmMuxedControlViewInfo);
                }
                //PDH Muxed config
                if (GetPdhMuxedControlInfo(content.TxDsnPdh.Mapping, content.RxDsnPdh.Mapping, out muxedTitle, content.LayerAndMappingGlobalizationProcessor))
                {
                    // Uses the same trailing value 3 as the DSN muxed section. This cannot clash,
                    // because no pair of mappings is accepted by both helpers.
                    IReportListViewInfo pdhMuxedControlViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                                                                                        true,
                                                                                        TitleNumberingMode.Disabled,
                                                                                        TitleIndentationMode.ExtendFromParent,
                                                                                        true,
                                                                                        muxedTitle,
                                                                                        false,
                                                                                        3u);

                    viewIDAndReportSectionViewInfoDictionary.Add(m_pdhMuxedConfigReportSectionBuilder.ViewID,
                        pdhMuxedControlViewInfo);
                }
            }

            // Runs for null content as well, with an empty map. The controller passed in is the
            // one the dynamic builders were registered with during initialization.
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, viewIDAndReportSectionViewInfoDictionary, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Supplies the base with the decoupled signal structure section, presenter, model provider
        /// and view interface for the ViewID the base chooses.
        /// </summary>
        protected override IApplicationReportSectionBuilder CreateDsnPdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId)
        {      
            return ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledSignalStructureAreaReportSection, DsnPdhBertDecoupledSignalStructureAreaReportPresenter, IDsnPdhBertDecoupledSignalStructureAreaReportModelProvider,
                IDecoupledSignalStructureAreaReportView>(signalStructureViewId);
        }
      

        /// <summary>
        /// Holds the default enum value until the first layout update with non-null content assigns
        /// it.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingTx { get; private set; }

        /// <summary>
        /// Set in the same step as the Tx mapping, from the content's Rx DSN/PDH data.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingRx { get; private set; }

        /// <summary>
        /// Builds a section title from the localized interface name plus a space and the Tx or Rx
        /// caption. For Tx it returns the interface name followed by " " and TxCaption. Both is
        /// rejected by the throw below, and any other direction value returns the interface name
        /// with no suffix.
        /// </summary>
        private string GetInterfaceConfigTitle(InterfaceType interfaceType, TransmissionDirection direction, IDbConnectorInterfaceNameGlobalizationProcessor interfaceNameGlobalizationProcessor)
        {
            string txRxTypeString = string.Empty;
            // The interface name comes from this helper, built on the connector globalization
            // processor passed in, and looked up by interface type at the return.
            ValidListReferenceRates validListReferenceRates = new ValidListReferenceRates(interfaceNameGlobalizationProcessor);

            switch (direction)
            {
                case TransmissionDirection.Tx:
                    txRxTypeString = " " + LanguageResources.TxCaption;
                    break;

                case TransmissionDirection.Rx:
                    txRxTypeString = " " + LanguageResources.RxCaption;
                    break;

                case TransmissionDirection.Both:
                    // Both would make a single title cover two directions, which the decoupled
                    // layout does not use. The layout update only ever passes Tx or Rx.
                    throw new ApplicationException("Transmission direction must be different from Both when the topology is decoupled.");

                default:
                    break;
            }

            return validListReferenceRates.GetString(interfaceType) + txRxTypeString;
        }

        /// <summary>
        /// Decides whether the DSN muxed section is shown and under which caption. It returns true
        /// for seven Tx/Rx pairs and false with an empty title for every other pair. For example,
        /// Ds3Ds1 on both sides gives the DS1 caption.
        /// </summary>
        private bool GetDsnMuxedControlInfo(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx, out string muxedTitle, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            //Configuration is not needed for DS3 DS1
            if (mappingTx == DsnPdhMapping.Ds3Ds1 && mappingRx == DsnPdhMapping.Ds3Ds1)
            {
                muxedTitle = LanguageResources.Ds1Caption;
                return true;
            }
            //Configuration is not needed for DS3 DS1
            else if ((mappingTx == DsnPdhMapping.Ds3Ds1 && mappingRx == DsnPdhMapping.Ds1) ||
                     (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.Ds3E1))
            {
                // Within this branch, an Rx mapping of Ds1 can only come from the first pair, so
                // Tx Ds3Ds1 with Rx Ds1 gives the DS1 caption and Tx E1 with Rx Ds3E1 gives the E1
                // caption.
                if (mappingRx == DsnPdhMapping.Ds1)
                {
                    muxedTitle = LanguageResources.Ds1Caption;
                    return true;
                }
                else
                {
                    muxedTitle = LanguageResources.E1Caption;
                    return true;
                }
            }
            //Configuration is not needed for DS1 DS1
            else if (mappingTx == DsnPdhMapping.Ds1 && mappingRx == DsnPdhMapping.Ds1)
            {
                muxedTitle = LanguageResources.Ds1Caption;
                return true;
            }
            //Configuration is not needed for E1 E1
            else if (mappingTx == DsnPdhMapping.Ds3E1 && mappingRx == DsnPdhMapping.Ds3E1)
            {
                muxedTitle = LanguageResources.E1Caption;
                return true;
            }
            //Configuration is not needed for DS1 DS3 | DS1 E3
            else if ((mappingTx == DsnPdhMapping.Ds1 && mappingRx == DsnPdhMapping.Ds3Ds1) ||
                     (mappingTx == DsnPdhMapping.Ds3E1 && mappingRx == DsnPdhMapping.E1))
            {
                // Rx Ds3Ds1 arises only from the Tx Ds1 pair and gives the DS1 caption. The other
                // pair, Tx Ds3E1 with Rx E1, gives the E1 caption.
                if (mappingRx == DsnPdhMapping.Ds3Ds1)
                {
                    muxedTitle = LanguageResources.Ds1Caption;
                    return true;
                }
                else
                {
                    muxedTitle = LanguageResources.E1Caption;
                    return true;
                }
            }
            else
            {
                // An empty title together with false makes the caller skip the DSN muxed section
                // entirely.
                muxedTitle = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Decides whether the PDH muxed section is shown and under which caption. It returns true
        /// for eleven Tx/Rx pairs and false with an empty title for any other pair. For example, E1
        /// on both sides gives the E1 caption.
        /// </summary>
        private bool GetPdhMuxedControlInfo(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx, out string muxedTitle, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            //Configuration is not needed for E3
            if (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E1)
            {
                muxedTitle = LanguageResources.E1Caption;
                return true;
            }
            //Configuration is not needed for E3
            else if ((mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E3E2E1) ||
                     (mappingTx == DsnPdhMapping.E1 && mappingRx == DsnPdhMapping.E4E3E2E1))
            {
                // Tx E1 with Rx E4E3E2E1 gives the E3E2E1 caption, while Tx E1 with Rx E3E2E1
                // gives the E2E1 caption.
                muxedTitle = mappingRx == DsnPdhMapping.E4E3E2E1 ? LanguageResources.E3E2E1Caption : LanguageResources.E2E1Caption;
                return true;
            }
            else if (mappingTx == DsnPdhMapping.E3 && mappingRx == DsnPdhMapping.E4E3)
            {
                // E3 to E4E3 and the reverse pair in the next branch both give the E3 caption.
                muxedTitle = LanguageResources.E3Caption;
                return true;
            }
            else if (mappingTx == DsnPdhMapping.E4E3 && mappingRx == DsnPdhMapping.E3)
            {
                muxedTitle = LanguageResources.E3Caption;
                return true;
            }
            //Configuration is not needed for E2
            else if (mappingTx == DsnPdhMapping.E3E2E1 && mappingRx == DsnPdhMapping.E1 ||
                     mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E1)
            {
                // Mirror of the Tx E1 case above, with the caption now chosen from the Tx mapping.
                // E4E3E2E1 gives the E3E2E1 caption and E3E2E1 gives the E2E1 caption.
                muxedTitle = mappingTx == DsnPdhMapping.E4E3E2E1 ? LanguageResources.E3E2E1Caption : LanguageResources.E2E1Caption;
                return true;
            }
            //Configuration is not needed for E2
            else if (mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E3E2E1 ||
                     (mappingTx == DsnPdhMapping.E4E3E2E1 && mappingRx == DsnPdhMapping.E4E3E2E1 ||
                     mappingTx == DsnPdhMapping.E3E2E1 && mappingRx == DsnPdhMapping.E3E2E1))
            {
                muxedTitle = LanguageResources.E3E2E1Caption;
                return true;
            }
            else if (mappingTx == DsnPdhMapping.E4E3 && mappingRx == DsnPdhMapping.E4E3)
            {
                muxedTitle = LanguageResources.E3Caption;
                return true;
            }
            else
            {
                // Same contract as in the DSN helper: an empty title and false keep the PDH muxed
                // section out of the map.
                muxedTitle = string.Empty;
                return false;
            }
        }

        #region IDecoupledPhysicalInterfaceConfigurationLayoutParam, IDecoupledFramingConfigurationLayoutParam Members
        /// <summary>
        /// This organizer reports no dual Rx through its decoupled layout parameter interfaces,
        /// because the getter returns the constant false.
        /// </summary>
        public bool IsDualRx
        {
            get { return false; }
        }
        #endregion
    }
}
