/*
 * Holds the eight report services that the report layout organizer works with. Each one is
 * injected through the constructor and exposed through a property with a private setter. The class
 * does no work of its own: callers read the property they need. Because the setters are private,
 * the set of services is fixed once the object is built.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Application.Core
{
    public class ApplicationCoreReportLayoutOrganizerServicesProvider : IApplicationCoreReportLayoutOrganizerServicesProvider
    {
        public IReportStructureService StructureService { get; private set; }
        public IReportWorkspaceRegistration WorkspaceRegistration { get; private set; }
        public IReportSectionRegistration SectionRegistration { get; private set; }
        public IReportViewInfoService ViewInfoService { get; private set; }
        public IReportRegisteredWorkspaceService RegisteredWorkspaceService { get; private set; }
        public IReportGenerationService ReportGenerationService { get; private set; }
        public IApplicationReportBuildingServices ReportBuildingServices { get; private set; }
        public IApplicationReportBuilderFactory ReportBuilderFactory { get; private set; }

        /// <summary>
        /// Each argument is stored unchanged in the property for the same role. No argument is
        /// checked here, so a null passed in comes back as null from its property.
        /// </summary>
        public ApplicationCoreReportLayoutOrganizerServicesProvider(IReportStructureService structureService,
            IReportWorkspaceRegistration workspaceRegistration, IReportSectionRegistration sectionRegistration, IReportViewInfoService viewInfoService,
            IReportRegisteredWorkspaceService registeredWorkspaceService, IReportGenerationService reportGenerationService,
            IApplicationReportBuildingServices reportBuildingServices, IApplicationReportBuilderFactory reportBuilderFactory)
        {
            StructureService = structureService;
            WorkspaceRegistration = workspaceRegistration;
            SectionRegistration = sectionRegistration;
            ViewInfoService = viewInfoService;
            RegisteredWorkspaceService = registeredWorkspaceService;
            ReportGenerationService = reportGenerationService;
            ReportBuildingServices = reportBuildingServices;
            ReportBuilderFactory = reportBuilderFactory;
        }
    }
}
