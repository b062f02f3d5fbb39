using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.ProductManagement;
using System.Resources;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    /// <summary>
    /// Static holder for the host's services. Nothing here is usable until FastReporterHaService is
    /// assigned.
    /// </summary>
    public static class BaseServiceRepository
    {
        /// <summary>
        /// The Main Services provider
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaService;
        public static IFastReporterServicesProvider FastReporterHaService
        {
            get { return fastReporterHaService; }
            // The order matters: SetServices must run before the resource lookup, and both need
            // the new provider, so assigning null throws.
            set
            {
                fastReporterHaService = value;
                SetServices();
                // This resolves the same service type as ResourceManager, so the two properties
                // hold the same lookup result.
                CommonResourceManager = FastReporterHaService.GetService<ResourceManager>();
            }
        }

        /// <summary>
        /// The OlM settings
        /// </summary>
        public static ISettings OlmSettings { get; private set; }

        /// <summary>
        /// The common graph relative services
        /// </summary>
        public static IReportingGraph BaseOlmGraph { get; private set; }
        public static IOlmBidirUtilities BaseOlmBidirUtilities { get; private set; }

        public static ResourceManager CommonResourceManager { get; private set; }

        /// <summary>
        /// Gets the application setting.
        /// </summary>
        /// <value>
        /// The application setting.
        /// </value>
        public static IApplicationSetting ApplicationSetting { get; private set; }

        /// <summary>
        /// Gets the report settings.
        /// </summary>
        /// <value>
        /// The report settings.
        /// </value>
        public static IReportSettings ReportSettings { get; private set; }

        /// <summary>
        /// Gets the Files Window services.
        /// </summary>
        /// <value>
        /// The Window services.
        /// </value>
        public static IFilesSelectionService FilesWindowServices { get; set; }

        /// <summary>
        /// Gets the Measurement Window services.
        /// </summary>
        /// <value>
        /// The Window services.
        /// </value>
        public static IMeasurementSelectionService MeasurementSelectionService { get; private set; }

        /// <summary>
        /// Gets the duplicated measurements finder service.
        /// </summary>
        /// <value>
        /// The duplicated measurements finder service.
        /// </value>
        public static IDuplicatedMeasurementsFinderService DuplicateMeasurementFinderService { get; set; }

        /// <summary>
        /// Gets the Matching Window services.
        /// </summary>
        /// <value>
        /// The Window services.
        /// </value>
        public static IMatchingDataService MatchWindowServices{ get; private set; }

        /// <summary>
        /// Gets the Matching services.
        /// </summary>
        /// <value>
        /// The matching services.
        /// </value>
        public static IMatchingService MatchingService { get; private set; }

        /// <summary>
        /// Gets the Excel services.
        /// </summary>
        /// <value>
        /// The Excel services.
        /// </value>
        public static IExcelServices ExcelServices { get; private set; }

        /// <summary>
        /// Gets the report configurations.
        /// </summary>
        /// <value>
        /// The report configurations.
        /// </value>
        public static IReportConfigurations ReportConfigurations { get; private set; }

        /// <summary>
        /// Gets the feature controller.
        /// </summary>
        /// <value>
        /// The feature controller.
        /// </value>
        public static FeatureController FeatureController { get; private set; }

        /// <summary>
        /// The Resource manager
        /// </summary>
        public static ResourceManager ResourceManager { get; private set; }

        /// <summary>
        /// Sets the services.
        /// </summary>
        private static void SetServices()
        {
            // Each property caches the provider's answer at assignment time. Services registered
            // later are not seen until the provider is assigned again.
            FilesWindowServices = fastReporterHaService.GetService<IFilesSelectionService>();
            ReportConfigurations = fastReporterHaService.GetService<IReportConfigurations>();
            MeasurementSelectionService = fastReporterHaService.GetService<IMeasurementSelectionService>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            MatchWindowServices = fastReporterHaService.GetService<IMatchingDataService>();
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            ReportSettings = fastReporterHaService.GetService<IReportSettings>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            ResourceManager = fastReporterHaService.GetService<ResourceManager>();
            DuplicateMeasurementFinderService = fastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>();
            ExcelServices = fastReporterHaService.GetService<IExcelServices>();

            // Registers a plug-in graph only if none exists, so an instance already in the
            // provider is reused rather than replaced.
            if (fastReporterHaService.GetService<IReportingGraph>() == null)
            {
                OlmGraph olmGraph = new OlmGraph();
                fastReporterHaService.AddService<IReportingGraph>(olmGraph);
                BaseOlmGraph = olmGraph;
            }
            else
            {
                BaseOlmGraph = fastReporterHaService.GetService<IReportingGraph>();
            }

            // Same get-or-add rule as the graph: the first registered ISettings wins.
            if (fastReporterHaService.GetService<ISettings>() == null)
            {
                OlmSettings olmSettings = new OlmSettings();
                fastReporterHaService.AddService<ISettings>(olmSettings);
                OlmSettings = olmSettings;
            }
            else
            {
                OlmSettings = fastReporterHaService.GetService<ISettings>();
            }

            // Same get-or-add rule as the graph, for the bidirectional utilities.
            if (fastReporterHaService.GetService<IOlmBidirUtilities>() == null)
            {
                OlmBidirUtilities olmBidirUtilities = new OlmBidirUtilities();
                fastReporterHaService.AddService<IOlmBidirUtilities>(olmBidirUtilities);
                BaseOlmBidirUtilities = olmBidirUtilities;
            }
            else
            {
                BaseOlmBidirUtilities = fastReporterHaService.GetService<IOlmBidirUtilities>();
            }
        }

        /// <summary>
        /// Gets the Service.
        /// </summary>
        public static T GetService<T>()
        {
            // Queries the provider on every call instead of the cached properties, so this also
            // sees services added after assignment.
            return (T)fastReporterHaService.GetService<T>();
        }
    }
}
