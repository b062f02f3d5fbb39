/*
 * Holds the plug-in's service provider statically and caches several services from it. Assigning
 * FastReporterHaService immediately resolves the resource manager, view controller, matching,
 * feature and measurement-window services into static properties, while GetService<T> forwards any
 * other lookup. The provider must be assigned before anything else here is read.
 */
using System.Resources;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PMDPlug
{
    internal class ServiceRepository
    {
        private static IFastReporterServicesProvider fastReporterHaService;
        public static IFastReporterServicesProvider FastReporterHaService
        {
            get
            {
                return fastReporterHaService;
            }
            set
            {
                // Every assignment re-resolves all cached services; assigning null makes
                // SetServices throw NullReferenceException.
                fastReporterHaService = value;
                SetServices();
            }
        }

        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        public static IMatchingService MatchingService { get; private set; }

        public static ResourceManager CommonResourceManager { get; private set; }

        public static FeatureController FeatureController { get; private set; }

        public static IMeasurementWindowServices MeasurementWindowServices { get; private set; }

        public static T GetService<T>()
        {
            // Throws NullReferenceException if called before a provider has been assigned.
            return (T)fastReporterHaService.GetService<T>();
        }

        private static void SetServices()
        {
            CommonResourceManager = fastReporterHaService.GetService<ResourceManager>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
        }
    }
}
