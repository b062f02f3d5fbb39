/*
 * Keeps process-wide references to the host's services, all resolved from one services provider.
 * Assigning FastReporterHaService calls SetServices, which fetches each service by type into a
 * static property. Until that assignment every other property stays null, and a later assignment
 * replaces them all.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProductManagement;
using System.Resources;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OltsPlug
{
    internal static class ServiceRepository
    {
        #region Variables
        private static IFastReporterServicesProvider fastReporterHaService;
        #endregion

        #region Properties
        public static IFastReporterServicesProvider FastReporterHaService
        {
            get => fastReporterHaService;
            // The field is stored before SetServices runs because SetServices reads it. Assigning
            // null still stores null, then throws a NullReferenceException at the first GetService
            // call.
            set {fastReporterHaService = value; SetServices(); }
        }

        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        public static IMatchingService MatchingService { get; private set; }

        private static void SetServices()
        {
            ResourceManager = fastReporterHaService.GetService<ResourceManager>();
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            MeasurementWindowService = fastReporterHaService.GetService<IMeasurementWindowServices>();
            FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            IdentifierWindowService = fastReporterHaService.GetService<IIdentifiersWindowServices>();
            // Resolves IHaViewControllerServices a second time and reads MainForm from it. If the
            // provider returns null for that service, this line throws, the properties set above
            // keep their new values and the last two stay unset.
            MainFormService = fastReporterHaService.GetService<IHaViewControllerServices>().MainForm;
            FileServicesExtended = fastReporterHaService.GetService<IFileServicesExtended>();
            ResultWindowServices = fastReporterHaService.GetService<ContractLayer.Interfaces.IResultWindowServices>();
        }

        public static IMeasurementWindowServices MeasurementWindowService { get; private set; }

        public static ResourceManager ResourceManager { get; private set; }

        public static IApplicationSetting ApplicationSetting { get; private set; }

        public static FeatureController FeatureController { get; private set; }

        public static IFileWindowServices FilesWindowServices { get; private set; }

        public static IIdentifiersWindowServices IdentifierWindowService { get; private set; }

        public static Form MainFormService { get; private set; }
        public static IFileServicesExtended FileServicesExtended { get; private set; }
        public static ContractLayer.Interfaces.IResultWindowServices ResultWindowServices { get; private set; }
        #endregion
    }
}
