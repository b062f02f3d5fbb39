/*
 * Builds and rearranges the DsnPdh part of a report to match the mapping reported by the RxDsnPdh
 * content. During initialization it creates one view ID and one section builder per layer for
 * alarms, errors and performance monitoring, plus one for FDL performance report messages,
 * choosing DualRx or DualPort section types when IsDualRx is set, and it registers every builder
 * with the adaptive content controller. UpdateDsnPdhMappingTypeLayouts then reads the mapping,
 * fills four dictionaries with the sections that mapping needs, and sends each dictionary to its
 * workspace. InvalidateDsnPdhMappingTypeLayouts deactivates the registered builders. The
 * controller, IsDualRx, the workspace IDs and the section positions are all supplied through
 * setters and can only be read inside the class.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Sealed organizer that overrides the base class's OnApplication* hooks. It relies on
    /// inherited members for its work: ReportBuildingServices, ReportBuilderFactory,
    /// OrganizationID, RegisterDynamicReportSectionBuilder, UpdateDynamicContentWorkspace and
    /// DeactivateDynamicReportSectionBuilders. None of these are declared here.
    /// </summary>
    public sealed class DsnPdhFeatureReportLayoutOrganizer :
        ApplicationCoreReportLayoutOrganizer,
        IDsnPdhFeatureReportLayoutOrganizer
    {
        /// <summary>
        /// Each alarm layer keeps a pair of fields: the view ID created for its section type and
        /// the builder made for that ID. Both are set in OnApplicationInitialize and registered
        /// there with the controller. The Add helpers read them later and key the layout
        /// dictionaries by the builder's ViewID. The DS3, DS1 and E1 pairs hold DualRx section
        /// types when IsDualRx was true at initialization. The E4, E3 and E2 pairs always hold the
        /// same types.
        /// </summary>
        private ViewID m_ds3AlarmsSectionID;
        private IApplicationReportSectionBuilder m_ds3AlarmsSectionBuilder;
        private ViewID m_ds1AlarmsSectionID;
        private IApplicationReportSectionBuilder m_ds1AlarmsSectionBuilder;
        private ViewID m_e4AlarmsSectionID;
        private IApplicationReportSectionBuilder m_e4AlarmsSectionBuilder;
        private ViewID m_e3AlarmsSectionID;
        private IApplicationReportSectionBuilder m_e3AlarmsSectionBuilder;
        private ViewID m_e2AlarmsSectionID;
        private IApplicationReportSectionBuilder m_e2AlarmsSectionBuilder;
        private ViewID m_e1AlarmsSectionID;
        private IApplicationReportSectionBuilder m_e1AlarmsSectionBuilder;
        /// <summary>
        /// Error pairs follow the same rules as the alarm pairs. DS3, DS1 and E1 switch to DualRx
        /// types with IsDualRx, while E4, E3 and E2 have one type each. These builders feed only
        /// the errors dictionary.
        /// </summary>
        private ViewID m_ds3ErrorsSectionID;
        private IApplicationReportSectionBuilder m_ds3ErrorsSectionBuilder;
        private ViewID m_ds1ErrorsSectionID;
        private IApplicationReportSectionBuilder m_ds1ErrorsSectionBuilder;
        private ViewID m_e4ErrorsSectionID;
        private IApplicationReportSectionBuilder m_e4ErrorsSectionBuilder;
        private ViewID m_e3ErrorsSectionID;
        private IApplicationReportSectionBuilder m_e3ErrorsSectionBuilder;
        private ViewID m_e2ErrorsSectionID;
        private IApplicationReportSectionBuilder m_e2ErrorsSectionBuilder;
        private ViewID m_e1ErrorsSectionID;
        private IApplicationReportSectionBuilder m_e1ErrorsSectionBuilder;
        /// <summary>
        /// The FDL pair is created and registered in every configuration. Only the Ds1 and Ds3Ds1
        /// mappings place it, and they place it in the functions workspace.
        /// </summary>
        private ViewID m_fdlPrmSectionID;
        private IApplicationReportSectionBuilder m_fdlPrmSectionBuilder;
        /// <summary>
        /// Performance monitoring pairs. The DS3, DS1 and E1 entries hold plain or DualPort section
        /// types depending on IsDualRx at initialization. E4, E3 and E2 have a single type each.
        /// These builders feed only the performance monitoring dictionary.
        /// </summary>
        private ViewID m_perfMonitoringDs1SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringDs1SectionBuilder;
        private ViewID m_perfMonitoringDs3SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringDs3SectionBuilder;
        private ViewID m_perfMonitoringE1SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringE1SectionBuilder;
        private ViewID m_perfMonitoringE2SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringE2SectionBuilder;
        private ViewID m_perfMonitoringE3SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringE3SectionBuilder;
        private ViewID m_perfMonitoringE4SectionID;
        private IApplicationReportSectionBuilder m_perfMonitoringE4SectionBuilder;

        /// <summary>
        /// Only forwards the organization ID and services provider to the base. Every field stays
        /// null until OnApplicationInitialize runs. UpdateDsnPdhMappingTypeLayouts depends on that
        /// initialization, because the Add helpers read ViewID from these builders.
        /// </summary>
        public DsnPdhFeatureReportLayoutOrganizer(OrganizationID organizationID,
            IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider) :
            base(organizationID, servicesProvider) { }

        /// <summary>
        /// Checks the one dependency that initialization cannot do without. Every
        /// RegisterDynamicReportSectionBuilder call in OnApplicationInitialize passes
        /// DsnPdhAdaptiveContentController, so the controller must be set through its setter before
        /// this stage.
        /// </summary>
        protected override void OnApplicationPreInitialize()
        {
            // When the controller is still null, the condition passed to Guard.ThrowIfTrue is
            // true, and it comes with an ApplicationException that names the missing controller.
            Guard.ThrowIfTrue(this.DsnPdhAdaptiveContentController == null, new ApplicationException("DsnPdhAdaptiveContentController must be set before PreInitialization"));
        }

        /// <summary>
        /// For each section type, this method creates a view ID with a fresh ViewContext built from
        /// OrganizationID. It then asks the factory for a builder that is generic over section,
        /// presenter, model-provider and view types. Finally it registers all nineteen pairs.
        /// IsDualRx is read three times here, so it must be set before initialization; changing it
        /// later has no effect on the builders until the organizer is initialized again.
        /// </summary>
        protected override void OnApplicationInitialize()
        {
            // Without IsDualRx, the DS3, DS1 and E1 alarm sections use the plain DsnPdh section,
            // presenter, model-provider and view types.
            if (!IsDualRx)
            {
                m_ds3AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDs3AlarmsReportSection), new ViewContext(OrganizationID));
                m_ds3AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDs3AlarmsReportSection, DsnPdhDs3AlarmsReportPresenter, IDsnPdhDs3AlarmsReportModelProvider, IDsnPdhDs3AlarmsReportView>(m_ds3AlarmsSectionID);

                m_ds1AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDs1AlarmsReportSection), new ViewContext(OrganizationID));
                m_ds1AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDs1AlarmsReportSection, DsnPdhDs1AlarmsReportPresenter, IDsnPdhDs1AlarmsReportModelProvider, IDsnPdhDs1AlarmsReportView>(m_ds1AlarmsSectionID);

                m_e1AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE1AlarmsReportSection), new ViewContext(OrganizationID));
                m_e1AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE1AlarmsReportSection, DsnPdhE1AlarmsReportPresenter, IDsnPdhE1AlarmsReportModelProvider, IDsnPdhE1AlarmsReportView>(m_e1AlarmsSectionID);

                m_perfMonitoringDs3SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds3DualPortPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs3SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds3DualPortPerformanceMonitoringReportSection, Ds3DualPortPerformanceMonitoringPresenter, IDs3DualPortPerformanceMonitoringModelProvider, IDs3DualPortPerformanceMonitoringView>(m_perfMonitoringDs3SectionID);
            }
            else
            {
                // With IsDualRx, the same three alarm fields hold DualRx section types. Later code
                // that reads m_ds3AlarmsSectionBuilder, m_ds1AlarmsSectionBuilder or
                // m_e1AlarmsSectionBuilder picks up whichever variant was chosen here without
                // checking the flag again.
                m_ds3AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxDs3AlarmsReportSection), new ViewContext(OrganizationID));
                m_ds3AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxDs3AlarmsReportSection, DsnPdhDualRxDs3AlarmsReportPresenter, IDsnPdhDualRxDs3AlarmsReportModelProvider, IDsnPdhDualRxDs3AlarmsReportView>(m_ds3AlarmsSectionID);

                m_ds1AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxDs1AlarmsReportSection), new ViewContext(OrganizationID));
                m_ds1AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxDs1AlarmsReportSection, DsnPdhDualRxDs1AlarmsReportPresenter, IDsnPdhDualRxDs1AlarmsReportModelProvider, IDsnPdhDualRxDs1AlarmsReportView>(m_ds1AlarmsSectionID);

                m_e1AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxE1AlarmsReportSection), new ViewContext(OrganizationID));
                m_e1AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxE1AlarmsReportSection, DsnPdhDualRxE1AlarmsReportPresenter, IDsnPdhDualRxE1AlarmsReportModelProvider, IDsnPdhDualRxE1AlarmsReportView>(m_e1AlarmsSectionID);

                m_perfMonitoringDs3SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds3PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs3SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds3PerformanceMonitoringReportSection, Ds3PerformanceMonitoringPresenter, IDs3PerformanceMonitoringModelProvider, IDs3PerformanceMonitoringView>(m_perfMonitoringDs3SectionID);

                m_perfMonitoringDs1SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds1PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds1PerformanceMonitoringReportSection, Ds1PerformanceMonitoringPresenter, IDs1PerformanceMonitoringModelProvider, IDs1PerformanceMonitoringView>(m_perfMonitoringDs1SectionID);

                m_perfMonitoringE1SectionID = this.ReportBuildingServices.CreateViewID(typeof(E1PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringE1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E1PerformanceMonitoringReportSection,
                    E1PerformanceMonitoringPresenter, IE1PerformanceMonitoringModelProvider, IE1PerformanceMonitoringView>(m_perfMonitoringE1SectionID);
            }

            // The E4, E3 and E2 alarm sections have one variant each and are created regardless of
            // IsDualRx.
            m_e4AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE4AlarmsReportSection), new ViewContext(OrganizationID));
            m_e4AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE4AlarmsReportSection, DsnPdhE4AlarmsReportPresenter, IDsnPdhE4AlarmsReportModelProvider, IDsnPdhE4AlarmsReportView>(m_e4AlarmsSectionID);

            m_e3AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE3AlarmsReportSection), new ViewContext(OrganizationID));
            m_e3AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE3AlarmsReportSection, DsnPdhE3AlarmsReportPresenter, IDsnPdhE3AlarmsReportModelProvider, IDsnPdhE3AlarmsReportView>(m_e3AlarmsSectionID);

            m_e2AlarmsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE2AlarmsReportSection), new ViewContext(OrganizationID));
            m_e2AlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE2AlarmsReportSection, DsnPdhE2AlarmsReportPresenter, IDsnPdhE2AlarmsReportModelProvider, IDsnPdhE2AlarmsReportView>(m_e2AlarmsSectionID);


            // The three performance monitoring pairs assigned in this block are the ones
            // registered at the end of the method and read by the Add helpers. Without IsDualRx
            // they hold the plain Ds3, Ds1 and E1 section types. With IsDualRx they hold the
            // DualPort types.
            if (!IsDualRx)
            {
                m_perfMonitoringDs3SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds3PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs3SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds3PerformanceMonitoringReportSection, Ds3PerformanceMonitoringPresenter, IDs3PerformanceMonitoringModelProvider, IDs3PerformanceMonitoringView>(m_perfMonitoringDs3SectionID);

                m_perfMonitoringDs1SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds1PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds1PerformanceMonitoringReportSection, Ds1PerformanceMonitoringPresenter, IDs1PerformanceMonitoringModelProvider, IDs1PerformanceMonitoringView>(m_perfMonitoringDs1SectionID);

                m_perfMonitoringE1SectionID = this.ReportBuildingServices.CreateViewID(typeof(E1PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringE1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E1PerformanceMonitoringReportSection,
                    E1PerformanceMonitoringPresenter, IE1PerformanceMonitoringModelProvider, IE1PerformanceMonitoringView>(m_perfMonitoringE1SectionID);
            }
            else
            {
                // In the IsDualRx case, each of the three DualPort builders gets its own DualPort
                // presenter, model provider and view interface.
                m_perfMonitoringDs3SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds3DualPortPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs3SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds3DualPortPerformanceMonitoringReportSection, Ds3DualPortPerformanceMonitoringPresenter, IDs3DualPortPerformanceMonitoringModelProvider, IDs3DualPortPerformanceMonitoringView>(m_perfMonitoringDs3SectionID);

                m_perfMonitoringDs1SectionID = this.ReportBuildingServices.CreateViewID(typeof(Ds1DualPortPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringDs1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<Ds1DualPortPerformanceMonitoringReportSection, Ds1DualPortPerformanceMonitoringPresenter, IDs1DualPortPerformanceMonitoringModelProvider, IDs1DualPortPerformanceMonitoringView>(m_perfMonitoringDs1SectionID);

                m_perfMonitoringE1SectionID = this.ReportBuildingServices.CreateViewID(typeof(E1DualPortPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
                m_perfMonitoringE1SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E1DualPortPerformanceMonitoringReportSection,
                    E1DualPortPerformanceMonitoringPresenter, IE1DualPortPerformanceMonitoringModelProvider, IE1DualPortPerformanceMonitoringView>(m_perfMonitoringE1SectionID); 
            }

            // The E4, E3 and E2 performance monitoring sections have one variant each, created in
            // both configurations.
            m_perfMonitoringE4SectionID = this.ReportBuildingServices.CreateViewID(typeof(E4PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
            m_perfMonitoringE4SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E4PerformanceMonitoringReportSection, E4PerformanceMonitoringPresenter, IE4PerformanceMonitoringModelProvider, IE4PerformanceMonitoringView>(m_perfMonitoringE4SectionID);

            m_perfMonitoringE3SectionID = this.ReportBuildingServices.CreateViewID(typeof(E3PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
            m_perfMonitoringE3SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E3PerformanceMonitoringReportSection, E3PerformanceMonitoringPresenter, IE3PerformanceMonitoringModelProvider, IE3PerformanceMonitoringView>(m_perfMonitoringE3SectionID);

            m_perfMonitoringE2SectionID = this.ReportBuildingServices.CreateViewID(typeof(E2PerformanceMonitoringReportSection), new ViewContext(OrganizationID));
            m_perfMonitoringE2SectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<E2PerformanceMonitoringReportSection, E2PerformanceMonitoringPresenter, IE2PerformanceMonitoringModelProvider, IE2PerformanceMonitoringView>(m_perfMonitoringE2SectionID);


            // Error sections split the same way as alarm sections: plain DsnPdh types for DS3, DS1
            // and E1 without IsDualRx, and DualRx types with it.
            if (!IsDualRx)
            {
                m_ds3ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDs3ErrorsReportSection), new ViewContext(OrganizationID));
                m_ds3ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDs3ErrorsReportSection, DsnPdhDs3ErrorsReportPresenter, IDsnPdhDs3ErrorsReportModelProvider, IDsnPdhDs3ErrorsReportView>(m_ds3ErrorsSectionID);

                m_ds1ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDs1ErrorsReportSection), new ViewContext(OrganizationID));
                m_ds1ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDs1ErrorsReportSection, DsnPdhDs1ErrorsReportPresenter, IDsnPdhDs1ErrorsReportModelProvider, IDsnPdhDs1ErrorsReportView>(m_ds1ErrorsSectionID);

                m_e1ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE1ErrorsReportSection), new ViewContext(OrganizationID));
                m_e1ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE1ErrorsReportSection, DsnPdhE1ErrorsReportPresenter, IDsnPdhE1ErrorsReportModelProvider, IDsnPdhE1ErrorsReportView>(m_e1ErrorsSectionID);
            }
            else
            {
                // With IsDualRx, the DS3, DS1 and E1 error builders come from the DualRx section
                // and presenter types. The Add helpers use them exactly like the plain ones.
                m_ds3ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxDs3ErrorsReportSection), new ViewContext(OrganizationID));
                m_ds3ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxDs3ErrorsReportSection, DsnPdhDualRxDs3ErrorsReportPresenter, IDsnPdhDualRxDs3ErrorsReportModelProvider, IDsnPdhDualRxDs3ErrorsReportView>(m_ds3ErrorsSectionID);

                m_ds1ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxDs1ErrorsReportSection), new ViewContext(OrganizationID));
                m_ds1ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxDs1ErrorsReportSection, DsnPdhDualRxDs1ErrorsReportPresenter, IDsnPdhDualRxDs1ErrorsReportModelProvider, IDsnPdhDualRxDs1ErrorsReportView>(m_ds1ErrorsSectionID);

                m_e1ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhDualRxE1ErrorsReportSection), new ViewContext(OrganizationID));
                m_e1ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxE1ErrorsReportSection, DsnPdhDualRxE1ErrorsReportPresenter, IDsnPdhDualRxE1ErrorsReportModelProvider, IDsnPdhDualRxE1ErrorsReportView>(m_e1ErrorsSectionID);

            }

            // Like their alarm counterparts, the E4, E3 and E2 error sections do not vary with
            // IsDualRx.
            m_e4ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE4ErrorsReportSection), new ViewContext(OrganizationID));
            m_e4ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE4ErrorsReportSection, DsnPdhE4ErrorsReportPresenter, IDsnPdhE4ErrorsReportModelProvider, IDsnPdhE4ErrorsReportView>(m_e4ErrorsSectionID);

            m_e3ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE3ErrorsReportSection), new ViewContext(OrganizationID));
            m_e3ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE3ErrorsReportSection, DsnPdhE3ErrorsReportPresenter, IDsnPdhE3ErrorsReportModelProvider, IDsnPdhE3ErrorsReportView>(m_e3ErrorsSectionID);

            m_e2ErrorsSectionID = this.ReportBuildingServices.CreateViewID(typeof(DsnPdhE2ErrorsReportSection), new ViewContext(OrganizationID));
            m_e2ErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhE2ErrorsReportSection, DsnPdhE2ErrorsReportPresenter, IDsnPdhE2ErrorsReportModelProvider, IDsnPdhE2ErrorsReportView>(m_e2ErrorsSectionID);

            // The FDL section is built and registered for every mapping, even though only the Ds1
            // and Ds3Ds1 cases in UpdateDsnPdhMappingTypeLayouts add it to a workspace.
            m_fdlPrmSectionID = this.ReportBuildingServices.CreateViewID(typeof(FdlPerformanceReportMessagesReportSection), new ViewContext(OrganizationID));
            m_fdlPrmSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<FdlPerformanceReportMessagesReportSection, FdlPerformanceReportMessagesReportPresenter, IFdlPerformanceReportMessagesReportModelProvider, IFdlPerformanceReportMessagesReportView>(m_fdlPrmSectionID);

            // Every builder is registered with the same adaptive content controller whatever the
            // mapping: six alarm, six error, one FDL and six performance monitoring builders.
            // UpdateDsnPdhMappingTypeLayouts later decides which of them appear in each workspace.
            RegisterDynamicReportSectionBuilder(m_ds3AlarmsSectionID, m_ds3AlarmsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_ds1AlarmsSectionID, m_ds1AlarmsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e4AlarmsSectionID, m_e4AlarmsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e3AlarmsSectionID, m_e3AlarmsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e2AlarmsSectionID, m_e2AlarmsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e1AlarmsSectionID, m_e1AlarmsSectionBuilder, DsnPdhAdaptiveContentController);

            // Error builders are registered next, one per layer. DS3, DS1 and E1 use whichever
            // variant IsDualRx selected above.
            RegisterDynamicReportSectionBuilder(m_ds3ErrorsSectionID, m_ds3ErrorsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_ds1ErrorsSectionID, m_ds1ErrorsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e4ErrorsSectionID, m_e4ErrorsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e3ErrorsSectionID, m_e3ErrorsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e2ErrorsSectionID, m_e2ErrorsSectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_e1ErrorsSectionID, m_e1ErrorsSectionBuilder, DsnPdhAdaptiveContentController);

            // The FDL builder is registered on its own between the error and performance
            // monitoring groups.
            RegisterDynamicReportSectionBuilder(m_fdlPrmSectionID, m_fdlPrmSectionBuilder, DsnPdhAdaptiveContentController);

            // Performance monitoring builders are registered last. The DS3, DS1 and E1 entries are
            // whatever the second IsDualRx block left in those fields.
            RegisterDynamicReportSectionBuilder(m_perfMonitoringDs3SectionID, m_perfMonitoringDs3SectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_perfMonitoringDs1SectionID, m_perfMonitoringDs1SectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_perfMonitoringE4SectionID, m_perfMonitoringE4SectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_perfMonitoringE3SectionID, m_perfMonitoringE3SectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_perfMonitoringE2SectionID, m_perfMonitoringE2SectionBuilder, DsnPdhAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(m_perfMonitoringE1SectionID, m_perfMonitoringE1SectionBuilder, DsnPdhAdaptiveContentController);
        }

        /// <summary>
        /// Clears the alarm, error and FDL ID/builder pairs and the six performance monitoring
        /// builders. After this, any mapping that reaches an Add helper would fail on a null
        /// builder when its ViewID is read. So UpdateDsnPdhMappingTypeLayouts must not be called
        /// until the organizer has been initialized again.
        /// </summary>
        protected override void OnApplicationUninitialize()
        {
            m_ds3AlarmsSectionID = null;
            m_ds3AlarmsSectionBuilder = null;

            m_ds1AlarmsSectionID = null;
            m_ds1AlarmsSectionBuilder = null;

            m_e4AlarmsSectionID = null;
            m_e4AlarmsSectionBuilder = null;

            m_e3AlarmsSectionID = null;
            m_e3AlarmsSectionBuilder = null;

            m_e2AlarmsSectionID = null;
            m_e2AlarmsSectionBuilder = null;

            m_e1AlarmsSectionID = null;
            m_e1AlarmsSectionBuilder = null;

            m_ds3ErrorsSectionID = null;
            m_ds3ErrorsSectionBuilder = null;

            m_ds1ErrorsSectionID = null;
            m_ds1ErrorsSectionBuilder = null;

            m_e4ErrorsSectionID = null;
            m_e4ErrorsSectionBuilder = null;

            m_e3ErrorsSectionID = null;
            m_e3ErrorsSectionBuilder = null;

            m_e2ErrorsSectionID = null;
            m_e2ErrorsSectionBuilder = null;

            m_e1ErrorsSectionID = null;
            m_e1ErrorsSectionBuilder = null;

            m_fdlPrmSectionID = null;
            m_fdlPrmSectionBuilder = null;

            m_perfMonitoringDs3SectionBuilder = null;

            m_perfMonitoringDs1SectionBuilder = null;

            m_perfMonitoringE4SectionBuilder = null;

            m_perfMonitoringE3SectionBuilder = null;

            m_perfMonitoringE2SectionBuilder = null;

            m_perfMonitoringE1SectionBuilder = null;
        }

        /// <summary>
        /// Activation needs no work. Builders are registered at initialization, and the layout is
        /// driven by UpdateDsnPdhMappingTypeLayouts.
        /// </summary>
        protected override void OnApplicationActivate()
        {
        }

        /// <summary>
        /// Deactivation has nothing to undo here either. InvalidateDsnPdhMappingTypeLayouts is the
        /// method that deactivates the dynamic builders.
        /// </summary>
        protected override void OnApplicationDeactivate()
        {
        }
        /// <summary>
        /// Adds the single FDL entry to the functions dictionary. Its title is the
        /// LanguageResources.FacilityDataLink_FDL string rather than a layer caption, and its
        /// position is FdlReportPosition. Only the Ds1 and Ds3Ds1 cases call it, so for every other
        /// mapping the functions workspace gets an empty dictionary.
        /// </summary>
        private void AddFdlSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhFunctionsSections)
        {
            string fdlReportSectionTitle = LanguageResources.FacilityDataLink_FDL;

            // Every section view info in this class is built with the same arguments: list
            // workspace, numbering and indentation extended from the parent, and the same three
            // boolean values. Only the title and the position differ from one call to the next.
            IReportListViewInfo fdlSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                    TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                    fdlReportSectionTitle, false, FdlReportPosition);

            // Dictionary.Add throws ArgumentException on a duplicate key. This is harmless here,
            // because UpdateDsnPdhMappingTypeLayouts creates new dictionaries on each call and
            // each switch case calls this method at most once.
            includeDsnPdhFunctionsSections.Add(m_fdlPrmSectionBuilder.ViewID, fdlSectionViewInfo);
        }
        /// <summary>
        /// Handles the E4E3E2E1 mapping by adding twelve entries, four per dictionary: one each for
        /// E4, E3, E2 and E1. A layer's alarm, error and performance monitoring entries share its
        /// caption as their title and differ only in the position property passed. The workspace
        /// that receives each dictionary is what tells them apart. The title parameters come in the
        /// order E4, E3, E1, E2, and the caller passes them in that order.
        /// </summary>
        private void AddE4E3E2E1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
            string e4ReportSectionTitle, string e3ReportSectionTitle, string e1ReportSectionTitle, string e2ReportSectionTitle)
        {
            // The four alarm entries come first, at the E4, E3, E2 and E1 alarm positions.
            IReportListViewInfo e4ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e4AlarmsSectionBuilder.ViewID, e4ReportSectionViewInfo);

            IReportListViewInfo e3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e3AlarmsSectionBuilder.ViewID, e3ReportSectionViewInfo);

            IReportListViewInfo e2ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e2AlarmsSectionBuilder.ViewID, e2ReportSectionViewInfo);

            IReportListViewInfo e1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e1AlarmsSectionBuilder.ViewID, e1ReportSectionViewInfo);

            // The error entries reuse the same four captions but take the *ErrorReportPosition
            // values and go into the errors dictionary.
            IReportListViewInfo e4ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e4ErrorsSectionBuilder.ViewID, e4ErrorsReportSectionViewInfo);

            IReportListViewInfo e3ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e3ErrorsSectionBuilder.ViewID, e3ErrorsReportSectionViewInfo);

            IReportListViewInfo e2ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e2ErrorsSectionBuilder.ViewID, e2ErrorsReportSectionViewInfo);

            IReportListViewInfo e1ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e1ErrorsSectionBuilder.ViewID, e1ErrorsReportSectionViewInfo);

            // The performance monitoring entries key on the m_perfMonitoring*SectionBuilder IDs.
            // For E1 this is the plain or DualPort builder, depending on IsDualRx at
            // initialization.
            IReportListViewInfo e4PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE4SectionBuilder.ViewID, e4PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE3SectionBuilder.ViewID, e3PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e2PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE2SectionBuilder.ViewID, e2PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE1SectionBuilder.ViewID, e1PerformanceMonitoringReportSectionViewInfo);
        }

        /// <summary>
        /// Handles the E3E2E1 mapping with the same pattern as the four-layer helper minus E4:
        /// three entries per dictionary, nine in total. The title parameters run E3, E1, E2, and
        /// the caller in the E3E2E1 case matches that order.
        /// </summary>
        private void AddE3E2E1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
            string e3ReportSectionTitle, string e1ReportSectionTitle, string e2ReportSectionTitle)
        {
            // The E3, E2 and E1 alarm entries are built exactly as in the four-layer helper, so a
            // layer's position is the same whether or not E4 is present.
            IReportListViewInfo e3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e3AlarmsSectionBuilder.ViewID, e3ReportSectionViewInfo);

            IReportListViewInfo e2ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e2AlarmsSectionBuilder.ViewID, e2ReportSectionViewInfo);

            IReportListViewInfo e1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e1AlarmsSectionBuilder.ViewID, e1ReportSectionViewInfo);

            IReportListViewInfo e3ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e3ErrorsSectionBuilder.ViewID, e3ErrorsReportSectionViewInfo);

            IReportListViewInfo e2ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e2ErrorsSectionBuilder.ViewID, e2ErrorsReportSectionViewInfo);

            IReportListViewInfo e1ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e1ErrorsSectionBuilder.ViewID, e1ErrorsReportSectionViewInfo);

            IReportListViewInfo e3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE3SectionBuilder.ViewID, e3PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e2PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e2ReportSectionTitle, false, E2PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE2SectionBuilder.ViewID, e2PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE1SectionBuilder.ViewID, e1PerformanceMonitoringReportSectionViewInfo);
        }

        /// <summary>
        /// Handles the Ds3E1 mapping: DS3 and E1 entries, two per dictionary, six in total. The DS3
        /// title sits between the performance monitoring dictionary and the alarm dictionary, while
        /// the E1 title comes last. Keep the positional arguments in step when calling.
        /// </summary>
        private void AddDs3E1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections, 
            string ds3ReportSectionTitle, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections, 
            string e1ReportSectionTitle)
        {
            IReportListViewInfo ds3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_ds3AlarmsSectionBuilder.ViewID, ds3ReportSectionViewInfo);

            IReportListViewInfo e1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e1AlarmsSectionBuilder.ViewID, e1ReportSectionViewInfo);

            // The DS3 and E1 error entries use DualRx builders when IsDualRx was set at
            // initialization, because both layers have DualRx error variants.
            IReportListViewInfo ds3ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_ds3ErrorsSectionBuilder.ViewID, ds3ErrorReportSectionViewInfo);            
            
            IReportListViewInfo e1ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e1ErrorsSectionBuilder.ViewID, e1ErrorReportSectionViewInfo);

            // Both performance monitoring entries point to plain or DualPort builders, chosen by
            // the same flag.
            IReportListViewInfo ds3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                 TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                 ds3ReportSectionTitle, false, Ds3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringDs3SectionBuilder.ViewID, ds3PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo e1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE1SectionBuilder.ViewID, e1PerformanceMonitoringReportSectionViewInfo);
        }

        /// <summary>
        /// Handles the E1 mapping: one alarm, one error and one performance monitoring entry, all
        /// titled with the E1 caption and placed at the matching E1 positions.
        /// </summary>
        private void AddE1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
            string e1ReportSectionTitle)
        {
            IReportListViewInfo e1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e1AlarmsSectionBuilder.ViewID, e1ReportSectionViewInfo);

            IReportListViewInfo e1ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e1ErrorsSectionBuilder.ViewID, e1ErrorReportSectionViewInfo);

            IReportListViewInfo e1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e1ReportSectionTitle, false, E1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE1SectionBuilder.ViewID, e1PerformanceMonitoringReportSectionViewInfo);
        }
        /// <summary>
        /// Handles the E3 mapping: three entries with the E3 caption, at the E3 alarm, error and
        /// performance monitoring positions. The E3 builders have a single variant, so IsDualRx
        /// does not affect this case.
        /// </summary>
        private void AddE3AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
           IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
           string e3ReportSectionTitle)
        {
            IReportListViewInfo e3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e3AlarmsSectionBuilder.ViewID, e3ReportSectionViewInfo);

            IReportListViewInfo e3ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e3ErrorsSectionBuilder.ViewID, e3ErrorsReportSectionViewInfo);

            IReportListViewInfo e3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e3ReportSectionTitle, false, E3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE3SectionBuilder.ViewID, e3PerformanceMonitoringReportSectionViewInfo);
        }
        /// <summary>
        /// Handles the E4 mapping: three entries with the E4 caption, keyed by the E4 alarm, error
        /// and performance monitoring builders at the E4 positions.
        /// </summary>
        private void AddE4AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
          IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
          string e4ReportSectionTitle)
        {
            IReportListViewInfo e3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_e4AlarmsSectionBuilder.ViewID, e3ReportSectionViewInfo);

            IReportListViewInfo e3ErrorsReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_e4ErrorsSectionBuilder.ViewID, e3ErrorsReportSectionViewInfo);

            IReportListViewInfo e3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                e4ReportSectionTitle, false, E4PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringE4SectionBuilder.ViewID, e3PerformanceMonitoringReportSectionViewInfo);
        }
        /// <summary>
        /// Handles the Ds3Ds1 mapping: DS3 and DS1 entries, two per dictionary, six in total. The
        /// caller adds the FDL section separately. The DS3 title is the second argument and the DS1
        /// title the last.
        /// </summary>
        private void AddDs3Ds1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
           string ds3ReportSectionTitle,
           IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
           string ds1ReportSectionTitle)
        {
            IReportListViewInfo ds3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_ds3AlarmsSectionBuilder.ViewID, ds3ReportSectionViewInfo);

            IReportListViewInfo ds1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_ds1AlarmsSectionBuilder.ViewID, ds1ReportSectionViewInfo);

            // The DS3 and DS1 error entries key on the builders chosen by IsDualRx, DualRx or
            // plain, exactly like the alarm entries above.
            IReportListViewInfo ds3ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_ds3ErrorsSectionBuilder.ViewID, ds3ErrorReportSectionViewInfo);


            IReportListViewInfo ds1ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_ds1ErrorsSectionBuilder.ViewID, ds1ErrorReportSectionViewInfo);

            // The DS3 and DS1 performance monitoring entries use the plain or DualPort builders
            // kept in the m_perfMonitoring fields.
            IReportListViewInfo ds3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                 TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                 ds3ReportSectionTitle, false, Ds3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringDs3SectionBuilder.ViewID, ds3PerformanceMonitoringReportSectionViewInfo);

            IReportListViewInfo ds1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringDs1SectionBuilder.ViewID, ds1PerformanceMonitoringReportSectionViewInfo);
        }

        /// <summary>
        /// Handles the Ds1 mapping: three entries titled with the DS1 caption. The caller also adds
        /// the FDL section to the functions dictionary.
        /// </summary>
        private void AddDs1AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections,
            string ds1ReportSectionTitle)
        {
            IReportListViewInfo ds1ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_ds1AlarmsSectionBuilder.ViewID, ds1ReportSectionViewInfo);

            IReportListViewInfo ds1ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_ds1ErrorsSectionBuilder.ViewID, ds1ErrorReportSectionViewInfo);

            IReportListViewInfo ds1PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds1ReportSectionTitle, false, Ds1PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringDs1SectionBuilder.ViewID, ds1PerformanceMonitoringReportSectionViewInfo);
        }

        /// <summary>
        /// Handles the Ds3 mapping: three entries titled with the DS3 caption. Unlike the other
        /// helpers, this one takes its title before the alarm and error dictionaries and has no
        /// trailing title parameter.
        /// </summary>
        private void AddDs3AlarmErrorSections(IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections,
          string ds3ReportSectionTitle,
          IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections, IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections)
        {
            IReportListViewInfo ds3ReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3AlarmReportPosition);
            includeDsnPdhAlarmSections.Add(m_ds3AlarmsSectionBuilder.ViewID, ds3ReportSectionViewInfo);


            IReportListViewInfo ds3ErrorReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                ds3ReportSectionTitle, false, Ds3ErrorReportPosition);
            includeDsnPdhErrorSections.Add(m_ds3ErrorsSectionBuilder.ViewID, ds3ErrorReportSectionViewInfo);

            IReportListViewInfo ds3PerformanceMonitoringReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                 TitleNumberingMode.ExtendFromParent, TitleIndentationMode.ExtendFromParent, true,
                 ds3ReportSectionTitle, false, Ds3PerformanceMonitoringReportPosition);
            includeDsnPdhPerformanceMonitoringSections.Add(m_perfMonitoringDs3SectionBuilder.ViewID, ds3PerformanceMonitoringReportSectionViewInfo);
        }
        /// <summary>
        /// Chooses the DualRx and DualPort section types in OnApplicationInitialize. The getter is
        /// private, so callers can set the flag but not read it back. Only OnApplicationInitialize
        /// reads it, so it must be set before that method runs.
        /// </summary>
        public bool IsDualRx
        {
            private get;
            set;
        }

        /// <summary>
        /// Workspace that UpdateDsnPdhMappingTypeLayouts fills with the alarm entries. Like the
        /// other workspace IDs, its value goes unchanged to UpdateDynamicContentWorkspace,
        /// including null if it was never set.
        /// </summary>
        public ViewID AlarmsSectionWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>
        /// Each position value goes unchanged to CreateListWorkspaceViewInfo as its last argument.
        /// Positions are uint, so they cannot be negative, and an unset position is 0. This value
        /// places the DS3 alarm entry for the Ds3, Ds3Ds1 and Ds3E1 mappings.
        /// </summary>
        public uint Ds3AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the DS1 alarm entry. It is used by the Ds1 and Ds3Ds1 mappings only.
        /// </summary>
        public uint Ds1AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E4 alarm entry. It is used by the E4 and E4E3E2E1 mappings.
        /// </summary>
        public uint E4AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E3 alarm entry. It is used by the E3, E3E2E1 and E4E3E2E1 mappings.
        /// </summary>
        public uint E3AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E2 alarm entry. It is read only by the E3E2E1 and E4E3E2E1 helpers, since no
        /// switch case adds E2 on its own.
        /// </summary>
        public uint E2AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E1 alarm entry. It is used by the E1, Ds3E1, E3E2E1 and E4E3E2E1 mappings.
        /// </summary>
        public uint E1AlarmReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Workspace that receives the error entries. Each error position below is used by the same
        /// mappings as the matching alarm position, but for the errors dictionary.
        /// </summary>
        public ViewID ErrorsSectionWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the DS3 error entry. It is used by the Ds3, Ds3Ds1 and Ds3E1 mappings.
        /// </summary>
        public uint Ds3ErrorReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the DS1 error entry. It is used by the Ds1 and Ds3Ds1 mappings.
        /// </summary>
        public uint Ds1ErrorReportPosition
        {
            private get;
            set;
        }

        public uint E4ErrorReportPosition
        {
            private get;
            set;
        }

        public uint E3ErrorReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E2 error entry. It is used only together with E3 and E1, in the E3E2E1 and
        /// E4E3E2E1 mappings.
        /// </summary>
        public uint E2ErrorReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E1 error entry. It is used by the E1, Ds3E1, E3E2E1 and E4E3E2E1 mappings.
        /// </summary>
        public uint E1ErrorReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Workspace that receives the performance monitoring entries. Its positions follow the
        /// same mapping coverage as the alarm and error positions.
        /// </summary>
        public ViewID PerformanceMonitoringSectionWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the DS3 performance monitoring entry. The builder it refers to is the plain or
        /// DualPort one chosen at initialization.
        /// </summary>
        public uint Ds3PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }

        public uint Ds1PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }

        public uint E4PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }

        public uint E3PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }

        public uint E2PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Places the E1 performance monitoring entry. It is used by the E1, Ds3E1, E3E2E1 and
        /// E4E3E2E1 mappings.
        /// </summary>
        public uint E1PerformanceMonitoringReportPosition
        {
            private get;
            set;
        }
        
        /// <summary>
        /// Workspace for the functions group. It receives the FDL entry for the Ds1 and Ds3Ds1
        /// mappings and an empty dictionary in every other case.
        /// </summary>
        public ViewID FunctionsSectionWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>
        /// Position of the FDL entry inside the functions workspace. It is read only by
        /// AddFdlSections.
        /// </summary>
        public uint FdlReportPosition
        {
            private get;
            set;
        }

        /// <summary>
        /// Controller passed to every registration, every workspace update and the deactivation
        /// call. It is checked for null in OnApplicationPreInitialize, so it must be set before
        /// that stage.
        /// </summary>
        public IAdaptiveContentLayoutController DsnPdhAdaptiveContentController
        {
            private get;
            set;
        }

        /// <summary>
        /// Rebuilds the DsnPdh layout for the current mapping. It reads the captions from
        /// LayerAndMappingGlobalizationProcessor and lets the RxDsnPdh mapping pick one Add helper,
        /// plus FDL for Ds1 and Ds3Ds1. It then sends all four dictionaries to their workspaces,
        /// empty ones included. For example, Ds3Ds1 gives two alarm, two error, two performance
        /// monitoring and one functions entry, while E4 gives one entry in each of the first three
        /// and none in functions.
        /// </summary>
        public void UpdateDsnPdhMappingTypeLayouts(IDsnPdhFeatureAdaptiveContent adaptiveContent)
        {
            IDsnPdhAdaptiveContent m_txDsnPdh = adaptiveContent.TxDsnPdh;
            // The mapping that drives the layout comes from RxDsnPdh; when that content is null,
            // the switch is skipped.
            IDsnPdhAdaptiveContent m_rxDsnPdh = adaptiveContent.RxDsnPdh;
            
            // The four dictionaries are new on every call. Entries from a previous mapping never
            // carry over, and Dictionary.Add never meets a key left over from an earlier call.
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhAlarmSections = new Dictionary<ViewID, IReportSectionViewInfo>();
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhErrorSections = new Dictionary<ViewID, IReportSectionViewInfo>();
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhPerformanceMonitoringSections = new Dictionary<ViewID, IReportSectionViewInfo>();
            IDictionary<ViewID, IReportSectionViewInfo> includeDsnPdhFunctionsSections = new Dictionary<ViewID, IReportSectionViewInfo>();

            // All six captions are read up front, though a single mapping uses at most four of
            // them. The same caption titles a layer's alarm, error and performance monitoring
            // entries.
            string ds3ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.Ds3Caption;
            string ds1ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.Ds1Caption;
            string e4ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.E4Caption;
            string e3ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.E3Caption;
            string e2ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.E2Caption;
            string e1ReportSectionTitle = adaptiveContent.LayerAndMappingGlobalizationProcessor.E1Caption;
            // When RxDsnPdh is null, no helper runs and all four workspaces are updated with empty
            // dictionaries.
            if (m_rxDsnPdh != null)
            {
                // Each case calls exactly one Add helper, so each builder's ViewID enters a
                // dictionary at most once per call.
                switch (m_rxDsnPdh.Mapping)
                {
                    case DsnPdhMapping.Ds3:
                        {
                            AddDs3AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                ds3ReportSectionTitle,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections);
                            break;
                        }

                    // Ds1 is one of only two cases that also add the FDL entry to the functions
                    // dictionary.
                    case DsnPdhMapping.Ds1:
                        {
                            AddDs1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections, ds1ReportSectionTitle);
                            AddFdlSections(includeDsnPdhFunctionsSections);
                            break;
                        }
                    // Ds3Ds1 adds the DS3 and DS1 entries through one helper, then the FDL entry,
                    // giving seven entries across the four dictionaries.
                    case DsnPdhMapping.Ds3Ds1:
                        {
                            AddDs3Ds1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                ds3ReportSectionTitle,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections,
                                ds1ReportSectionTitle);
                            AddFdlSections(includeDsnPdhFunctionsSections);
                            break;
                        }

                    // E4 alone adds three entries and leaves the functions dictionary empty.
                    case DsnPdhMapping.E4:
                        {
                            AddE4AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections, e4ReportSectionTitle);
                            break;
                        }

                    case DsnPdhMapping.E3:
                        {
                            AddE3AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections, e3ReportSectionTitle);
                            break;
                        }

                    case DsnPdhMapping.E1:
                        {
                            AddE1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections, e1ReportSectionTitle);
                            break;
                        }

                    // Ds3E1 adds no FDL entry, so its functions workspace is updated with an empty
                    // dictionary.
                    case DsnPdhMapping.Ds3E1:
                        {
                            AddDs3E1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                ds3ReportSectionTitle,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections, e1ReportSectionTitle);
                            break;
                        }
                    // The title arguments run E3, E1, E2 to match the helper's parameter order.
                    // Swapping them would put the wrong caption on the E1 and E2 entries.
                    case DsnPdhMapping.E3E2E1:
                        {
                            AddE3E2E1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections,
                                e3ReportSectionTitle, e1ReportSectionTitle, e2ReportSectionTitle);
                            break;
                        }
                    
                    // The title arguments run E4, E3, E1, E2, again following the helper's
                    // parameter order.
                    case DsnPdhMapping.E4E3E2E1:
                        {
                            AddE4E3E2E1AlarmErrorSections(includeDsnPdhPerformanceMonitoringSections,
                                includeDsnPdhAlarmSections, includeDsnPdhErrorSections,
                                e4ReportSectionTitle, e3ReportSectionTitle, e1ReportSectionTitle, e2ReportSectionTitle);
                            break;
                        }
                    // Any mapping not listed above adds nothing, so, just as in the null case, the
                    // four workspaces are updated with empty dictionaries.
                    default:
                        {
                            break;
                        }
                }
            }

            // Workspaces are updated in the order alarms, errors, performance monitoring,
            // functions. Each call pairs a workspace ID set from outside with the dictionary built
            // above and passes the same controller.
            UpdateDynamicContentWorkspace(this.AlarmsSectionWorkspaceID, includeDsnPdhAlarmSections, this.DsnPdhAdaptiveContentController);
            UpdateDynamicContentWorkspace(this.ErrorsSectionWorkspaceID, includeDsnPdhErrorSections, this.DsnPdhAdaptiveContentController);
            UpdateDynamicContentWorkspace(this.PerformanceMonitoringSectionWorkspaceID, includeDsnPdhPerformanceMonitoringSections, this.DsnPdhAdaptiveContentController);
            UpdateDynamicContentWorkspace(this.FunctionsSectionWorkspaceID, includeDsnPdhFunctionsSections, this.DsnPdhAdaptiveContentController);
        }

        /// <summary>
        /// Passes the controller used at registration to the base
        /// DeactivateDynamicReportSectionBuilders. Unlike OnApplicationUninitialize, it leaves
        /// every field in place, so UpdateDsnPdhMappingTypeLayouts can still read the builders
        /// afterwards.
        /// </summary>
        public void InvalidateDsnPdhMappingTypeLayouts()
        {
            DeactivateDynamicReportSectionBuilders(this.DsnPdhAdaptiveContentController);
        }
    }
}
