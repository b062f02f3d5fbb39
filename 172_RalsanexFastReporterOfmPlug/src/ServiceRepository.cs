using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OfmPlug
{
    /// <summary>
    /// Static holder of host services, filled once the provider is assigned.
    /// </summary>
    internal static class ServiceRepository
    {
        private static IFastReporterServicesProvider fastReporterHaService;
        public static IFastReporterServicesProvider FastReporterHaService
        {
            // Write only; every assignment resolves all services again from the new provider.
            set
            {
                fastReporterHaService = value;
                SetServices();
            }
        }

        /// <summary>
        /// This Interface helps us to get application wise configuration settings.
        /// </summary>
        public static IApplicationSetting ApplicationSetting { get; private set; }
        /// <summary>
        /// This interface provides methods to work with File Window.
        /// </summary>
        internal static IFileWindowServices FileWindowServices { get; private set; }
        /// <summary>
        /// This interface provides methods to work with Measurement Window.
        /// </summary>
        internal static IMeasurementWindowServices MeasurementWindowServices { get; private set; }
        /// <summary>
        /// This interface provides methods to work with MainForm View
        /// </summary>
        public static IHaViewControllerServices HaViewControllerService { get; private set; }
        /// <summary>
        /// This interface provides methods to work with Result Window
        /// </summary>
        internal static IResultWindowServices ResultWindowServices { get; private set; }

        /// <summary>
        /// Controller for handling features of product
        /// </summary>
        public static FeatureController FeatureController { get; private set; }

        /// <summary>
        /// Main Form of app
        /// </summary>
        public static Form MainFormService { get; private set; }

        private static void SetServices()
        {
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
            FileWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            ResultWindowServices = fastReporterHaService.GetService<IResultWindowServices>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            // Resolved a second time from the provider rather than taken from
            // HaViewControllerService.
            MainFormService = fastReporterHaService.GetService<IHaViewControllerServices>().MainForm;

        }
        
    }

}
