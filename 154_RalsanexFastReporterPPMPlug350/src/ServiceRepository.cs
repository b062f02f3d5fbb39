using System.Resources;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The host services this plug-in reads (as each sister plug-in holds its own): set once from the provider
    /// that PlugServices.InitPlug hands in, then read by the files, measurements and tab pages.
    /// </summary>
    internal static class ServiceRepository
    {
        private static IFastReporterServicesProvider fastReporterHaService;

        public static IFastReporterServicesProvider FastReporterHaService
        {
            get => fastReporterHaService;
            set
            {
                fastReporterHaService = value;
                SetServices();
            }
        }

        public static ResourceManager CommonResourceManager { get; private set; }

        public static IApplicationSetting ApplicationSetting { get; private set; }

        public static IMeasurementWindowServices MeasurementWindowService { get; private set; }

        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        public static IFileWindowServices FilesWindowServices { get; private set; }

        public static FeatureController FeatureController { get; private set; }

        public static IMatchingService MatchingService { get; private set; }

        public static Form MainFormService { get; private set; }

        public static IResultWindowServices ResultWindowServices { get; private set; }

        private static void SetServices()
        {
            CommonResourceManager = fastReporterHaService.GetService<ResourceManager>();
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            MeasurementWindowService = fastReporterHaService.GetService<IMeasurementWindowServices>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            MainFormService = HaViewControllerService?.MainForm;
            ResultWindowServices = fastReporterHaService.GetService<IResultWindowServices>();
        }
    }
}
