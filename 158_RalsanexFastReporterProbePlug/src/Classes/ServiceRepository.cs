/*
 * Holds the host's service provider in static properties so any class in the plug-in can reach the
 * host's services. Assigning FastReporterHaService stores the provider, takes the common
 * ResourceManager from it, then calls SetServices to fill the other properties from the same
 * provider. Every property stays at its default until that assignment runs, so the provider must
 * be assigned before any of them is read.
 */
using System.Windows.Forms;
using System.Resources;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    class ServiceRepository
    {
        /// <summary>
        /// Backing field shared by the property setter, SetServices and GetService, which all
        /// resolve through whatever provider was assigned last.
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaService;

        public static IFastReporterServicesProvider FastReporterHaService
        {
            get
            {
                return fastReporterHaService;
            }
            set
            {
                fastReporterHaService = value;
                // Reads through the getter, which returns the value stored on the line above.
                CommonResourceManager = FastReporterHaService.GetService<ResourceManager>();
                SetServices();
            }
        }

        public static IFileWindowServices FilesWindowServices { get; set; }
        public static ResourceManager CommonResourceManager { get; private set; }
        public static IApplicationSetting ApplicationSetting { get; private set; }
        public static IMeasurementWindowServices MeasurementWindowServices { get; private set; }
        public static FeatureController FeatureController { get; private set; }
        public static Form MainFormService { get; set; }
        public static IMatchedWindow MatchWindowServices { get; private set; }
        public static Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices ResultWindowServices { get; private set; }

        /// <summary>
        /// Each call asks the current provider again, so assigning a new provider refreshes every
        /// property.
        /// </summary>
        private static void SetServices()
        {
            FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
            MatchWindowServices = fastReporterHaService.GetService<IMatchedWindow>();
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            ResultWindowServices = fastReporterHaService.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>();
            // Overwrites any value assigned to the public MainFormService setter before the
            // provider was set.
            MainFormService = fastReporterHaService.GetService<IHaViewControllerServices>().MainForm;
        }

        /// <summary>
        /// Resolves on every call rather than from the cached properties, so it reaches services
        /// that have no property here.
        /// </summary>
        public static T GetService<T>()
        {
            return (T)fastReporterHaService.GetService<T>();
        }

        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        public static IMatchingService MatchingService { get; private set; }
    }
}
