using System.Resources;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Ofm
{
    /// <summary>
    /// Class to access all Fast Reporter's framework  services and Common resources
    /// </summary>
    public static class OfmServiceRepository
    {
        private static IFastReporterServicesProvider fastReporterHaService;

        /// <summary>
        /// Gets or sets the Fast Reporter HA Service. This property needs to be set to provide access to the Fast Reporter's framework services
        /// </summary>
        public static IFastReporterServicesProvider FastReporterHaService
        {
            // Write-only: assigning a provider immediately resolves all services, and every
            // internal property stays null until this is set.
            set
            {
                fastReporterHaService = value;
                SetServices();
            }
        }

        internal static IApplicationSetting ApplicationSetting { get; private set; }

        internal static ResourceManager CommonResourceManager { get; private set; }

        internal static IHaViewControllerServices HaViewControllerService { get; private set; }

        internal static IMatchingService MatchingService { get; private set; }

        internal static IMeasurementWindowServices MeasurementWindowServices { get; private set; }

        internal static IFileWindowServices FilesWindowServices { get; private set; }

        /// <summary>
        /// Each service is captured once when the provider is assigned; setting a new provider
        /// replaces all of them together.
        /// </summary>
        private static void SetServices()
        {
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            CommonResourceManager = fastReporterHaService.GetService<ResourceManager>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
            FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
        }
    }
}
