using Ralsanex.FastReporter.Common.Events;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.OTDR;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.UI;
using System;
using System.Windows.Forms;
using System.Resources;
using Ralsanex.FastReporter.ProductManagement;
using IOtdrReportGraph = Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph;
using OtdrReportGraph = Ralsanex.FastReporter.OtdrPlug.UI.OtdrReportGraph;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.AXS;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// provides an interface to access the services of the dll ralsanex FastReporter application
    /// </summary>
    internal class ServiceRepository
    {
        /// <summary>
        /// Every static member below is null until this field is assigned through
        /// FastReporterHaService.
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaService;

        /// <summary>
        /// gets the MainForm that represents main view of the dll ralsanex fastreporter application.
        /// </summary>
        public static Form MainFormService { get; private set; }

        /// <summary>
        /// Gets the result window format.
        /// </summary>
        /// <value>The result window format.</value>
        public static IResultWindowServices ResultWindowServices { get; private set; }

        /// <summary>
        /// gets the file window that represents file view of the dll ralsanex fastreporter application.
        /// </summary>
        public static IFileWindowServices FilesWindowServices { get; private set; }

        /// <summary>
        /// gets the measurement window that represents measurement view of the dll ralsanex fastreporter application.
        /// </summary>
        public static IMeasurementWindowServices MeasurementWindowServices { get; private set; }

        /// <summary>
        /// gets the identifier window that represents identifier view of the dll ralsanex fastreporter application.
        /// </summary>
        public static IIdentifiersWindowServices IdentifierWindowService { get; private set; }

        /// <summary>
        /// gets the AxsFibersViewSettings
        /// </summary>
        public static ISettings AxsFibersViewSettings { get; private set; }

        /// <summary>
        /// Gets or sets the fast reporter ha service.
        /// </summary>
        /// <value>The fast reporter ha service.</value>
        public static IFastReporterServicesProvider FastReporterHaService {
            get => fastReporterHaService;
            // Assigning the provider refreshes every cached service at once, so reassigning it
            // replaces all of them and registers a new graph pair.
            set {
                fastReporterHaService = value;
                SetServices();
            }
        }

        /// <summary>
        /// Gets the duplicate measurement finder service.
        /// </summary>
        /// <value>The duplicate measurement finder service.</value>
        public static IDuplicatedMeasurementsFinderService DuplicateMeasurementFinderService { get; private set; }

        /// <summary>
        /// gets the match view that represents match view of the dll ralsanex fastreporter application.
        /// </summary>
        public static IMatchedWindow MatchWindowServices { get; private set; }

        /// <summary>
        /// Gets the ha view controller service.
        /// </summary>
        /// <value>The ha view controller service.</value>
        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        /// <summary>
        /// Gets the matching service.
        /// </summary>
        /// <value>The matching service.</value>
        public static IMatchingService MatchingService { get; private set; }

        /// <summary>
        /// Gets the application setting.
        /// </summary>
        /// <value>The application setting.</value>
        public static IApplicationSetting ApplicationSetting { get; private set; }

        /// <summary>
        /// Gets the report settings.
        /// </summary>
        /// <value>The report settings.</value>
        public static IReportSettings ReportSettings { get; private set; }

        /// <summary>
        /// Gets the feature controller.
        /// </summary>
        /// <value>The feature controller.</value>
        public static FeatureController FeatureController { get; private set; }

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        public static ResourceManager ResourceManager { get; private set; }

        /// <summary>
        /// These pass-through calls throw a NullReferenceException if the provider has not been set
        /// yet.
        /// </summary>
        public static void AddService<T>(T service) {
            fastReporterHaService.AddService(service);
        }

        /// <summary>
        /// The cast is unchecked, so a registered service of another type fails here with an
        /// InvalidCastException.
        /// </summary>
        public static T GetService<T>() 
            => (T) fastReporterHaService.GetService<T>();

        public static void AddService(object service, Type key) {
            fastReporterHaService.AddService(service, key);
        }

        # region Private Methods

        /// <summary>
        /// Sets the services.
        /// </summary>
        private static void SetServices() {
            // Each lookup is stored as returned by the provider, so a service it cannot supply
            // leaves that property with whatever the provider gives back.
            FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
            IdentifierWindowService = fastReporterHaService.GetService<IIdentifiersWindowServices>();
            MatchWindowServices = fastReporterHaService.GetService<IMatchedWindow>();
            ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            ResourceManager = fastReporterHaService.GetService<ResourceManager>();
            DuplicateMeasurementFinderService = fastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>();
            ResultWindowServices = fastReporterHaService.GetService<IResultWindowServices>();
            // The main form is read from the view controller service, so that service must already
            // be registered when the provider is assigned.
            MainFormService = fastReporterHaService.GetService<IHaViewControllerServices>().MainForm;
            ReportSettings = fastReporterHaService.GetService<IReportSettings>();
            
            // The report graph and graph service are created here and registered on the provider,
            // so other components can fetch them through GetService.
            var otdrReportGraph = new OtdrReportGraph();
            fastReporterHaService.AddService<IOtdrReportGraph>(otdrReportGraph);
            var graphService = new GraphService();
            fastReporterHaService.AddService<IGraphService>(graphService);
            // Unlike the other properties, this settings object is created locally rather than
            // fetched from the provider.
            AxsFibersViewSettings = new AxsFibersViewSettings();
        }

        # endregion
    }
}
