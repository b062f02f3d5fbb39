/*
 * Builds and fills the application-wide service registry that the host application reads through
 * GetService. CreateInstance makes sure the static FastReporterServicesInstance exists and is a
 * FastReporterHaServices, wrapping a base instance that is already in place.
 * LoadFastReporterHaServices then registers windows, handlers, settings and tools, and
 * RegisterExchangeServices wires up the cloud login and the web API clients around one shared
 * user, token service and exception handler. LoadFastReporterHaServices works directly on the
 * static instance and casts it, so CreateInstance has to run first. The main form, feature
 * controller and application setting it reads must also already be registered.
 */
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using FastReporter.BL;
using FastReporter.BL.Classes;

using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FC_Project;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.ReportingServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
using Ralsanex.FastReporter.HostApplication.UI.ElvoNix;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.HostApplication.FastReporterServices
{
    /// <summary>
    /// Both constructors are private, so instances come only from CreateInstance.
    /// </summary>
    internal sealed class FastReporterHaServices : FastReporterServicesBase
    {
        private FastReporterHaServices()
        {
        }

        /// <summary>
        /// Used when some other FastReporterServicesBase already occupies the static slot; the new
        /// instance is built from it through the base constructor.
        /// </summary>
        private FastReporterHaServices(FastReporterServicesBase baseInstance) : base(baseInstance)
        {
        }

        public static FastReporterHaServices CreateInstance()
        {
            // The first call, with nothing in place, creates an empty registry.
            if (FastReporterServicesInstance == null)
                FastReporterServicesInstance = new FastReporterHaServices();

            // A base-class instance created elsewhere is replaced by a wrapping instance, so the
            // cast on return cannot fail. Later calls return that same object.
            if (!(FastReporterServicesInstance is FastReporterHaServices))
                FastReporterServicesInstance = new FastReporterHaServices(FastReporterServicesInstance);

            return (FastReporterHaServices)FastReporterServicesInstance;
        }

        /// <summary>
        /// The feature controller, IApplicationSetting and MainForm are read but never added here,
        /// so they must come from earlier setup. The exchange services, including the
        /// DorlerexExchangeConfig that AdminWebApiClient reads per request, are added before any
        /// window is created.
        /// </summary>
        public static void LoadFastReporterHaServices()
        {
            //CrossWindowInteractionsHandlers
            FastReporterServicesInstance.AddService<IGeneralProjectProperties>(new GeneralProjectProperties());

            var productManagementHandler = FastReporterServicesInstance.GetService<ProductManagement.FeatureController>();
            // The setting is reloaded before the same object is cast to ApplicationSetting further
            // down and registered under its concrete type.
            FastReporterServicesInstance.GetService<IApplicationSetting>().Reload();

            FastReporterServicesInstance.AddService<ContractLayer.ITelemetryClient>(new AzureTelemetryClient());

            // Resources are read under the given base name from the assembly that contains
            // CommonResources.
            ResourceManager resourceManager = new ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources",Assembly.GetAssembly(typeof(CommonResources)));
            FastReporterServicesInstance.AddService<ResourceManager>(resourceManager);

            RegisterExchangeServices();

            //Files Watcher
            var fileManager = new FileManager();
            // One FileManager object is registered under both its class and IFileServicesExtended,
            // so both lookups return the same instance. Most windows below follow this pattern of
            // one object under several keys.
            FastReporterServicesInstance.AddService<FileManager>(fileManager);

            FastReporterServicesInstance.AddService<ContractLayer.IFileServicesExtended>(fileManager);

            var measurementsWindow = new MeasurementsWindow();
            FastReporterServicesInstance.AddService<MeasurementsWindow>(measurementsWindow);
            FastReporterServicesInstance.AddService<IMeasurementWindowServices>(measurementsWindow);
            FastReporterServicesInstance.AddService<ContractLayer.Interfaces.IMeasurementSelectionService>(measurementsWindow);

            var identifiersWindow = new IdentifierWindow();
            FastReporterServicesInstance.AddService<IdentifierWindow>(identifiersWindow);
            FastReporterServicesInstance.AddService<IIdentifiersWindowServices>(identifiersWindow);

            // The cast requires the registered IApplicationSetting to be an ApplicationSetting;
            // any other implementation throws InvalidCastException here.
            var setting = (ApplicationSetting)FastReporterServicesInstance.GetService<IApplicationSetting>();
            FastReporterServicesInstance.AddService<ApplicationSetting>(setting);
            FastReporterServicesInstance.AddService<IGraphicSetting>(setting);

            // Casting the static instance relies on CreateInstance having already replaced it with
            // a FastReporterHaServices. The same holds for SortingDataHandler below.
            var viewController = new ViewController((FastReporterHaServices)FastReporterServicesInstance);
            FastReporterServicesInstance.AddService<ViewController>(viewController);
            FastReporterServicesInstance.AddService<IHaViewControllerServices>(viewController);
            FastReporterServicesInstance.AddService<ContractLayer.Interfaces.IReportConfigurations>(viewController);

            //Matching
            var matchingService = new MatchingService();
            FastReporterServicesInstance.AddService<IMatchingService>(matchingService);

            //Projects control
            var projectHandler = new ProjectHandler();
            FastReporterServicesInstance.AddService<ProjectHandler>(projectHandler);

            var filesWindow = new FilesWindow();
            FastReporterServicesInstance.AddService<FilesWindow>(filesWindow);
            var ecbrowser = new EcBrowserWindow();
            FastReporterServicesInstance.AddService<EcBrowserWindow>(ecbrowser);

            FastReporterServicesInstance.AddService<IFileWindowServices>(filesWindow);
            FastReporterServicesInstance.AddService<IFilesSelectionService>(filesWindow);

            //Measurement Matching
            var matchingHandler = new MatchingHandler();
            FastReporterServicesInstance.AddService<MatchingHandler>(matchingHandler);

            var matchingWindow = new MatchedFilesWindow();
            FastReporterServicesInstance.AddService<MatchedFilesWindow>(matchingWindow);

            FastReporterServicesInstance.AddService<IMatchedWindow>(matchingWindow);
            FastReporterServicesInstance.AddService<IMatchingDataService>(matchingWindow);

            //Form results
            var graphWindow = new GraphForm();
            FastReporterServicesInstance.AddService<GraphForm>(graphWindow);

            var resultWindow = new ResultWindow();
            FastReporterServicesInstance.AddService<ResultWindow>(resultWindow);
            FastReporterServicesInstance.AddService<IResultWindowServices>(resultWindow);
            // The window title comes from the feature controller's product name, and MainDataForm
            // is built around the main form that was already registered.
            MainForm mainForm = FastReporterServicesInstance.GetService<MainForm>();
            mainForm.Text = productManagementHandler.ProductName;
            var mainDataform = new MainDataForm(mainForm);
            FastReporterServicesInstance.AddService<MainDataForm>(mainDataform);

            var mruManager = new MruManager();
            FastReporterServicesInstance.AddService<MruManager>(mruManager);

            var reportingSettings = new ReportSettings();
            FastReporterServicesInstance.AddService<ReportSettings>(reportingSettings);

            var duplicatedMeasurementsTool = new DuplicatedMeasurementsFinder();
            FastReporterServicesInstance.AddService<IDuplicatedMeasurementsFinderService>(duplicatedMeasurementsTool);

            var reportGenerator = new ReportGenerator();
            FastReporterServicesInstance.AddService<ReportGenerator>(reportGenerator);

            var applicationDetails = new ApplicationDetails();
            FastReporterServicesInstance.AddService<ApplicationDetails>(applicationDetails);
            FastReporterServicesInstance.AddService<IApplicationDetails>(applicationDetails);

            var sortingDataHandler = new SortingDataHandler((FastReporterHaServices)FastReporterServicesInstance);
            FastReporterServicesInstance.AddService<SortingDataHandler>(sortingDataHandler);

            var fcProjectHandler = new FcProjectHandler();
            FastReporterServicesInstance.AddService<FcProjectHandler>(fcProjectHandler);

            var elvoNixProjectHandler = new ElvoNixServices();
            FastReporterServicesInstance.AddService<IElvoNixServices>(elvoNixProjectHandler);
            FastReporterServicesInstance.AddService<ElvoNixServices>(elvoNixProjectHandler);

            var projectSettings = new ProjectSettings();
            FastReporterServicesInstance.AddService<IProjectSettings>(projectSettings);

            // These three services come from their types' static accessors rather than being
            // constructed here.
            FastReporterServicesInstance.AddService<IExcelServices>(ExportExcelReports.GetInstance());

            FastReporterServicesInstance.AddService<Contracts.Interfaces.ICheckInCheckOutOperations>(ElvoNix.Classes.CheckInCheckOutOperations.GetInstance());

            FastReporterServicesInstance.AddService<Contracts.Interfaces.IUndoHistory>(UndoHistory.Instance);
        }

        /// <summary>
        /// Regitser/update all exchange service to the main service provider
        /// </summary>
        private static void RegisterExchangeServices()
        {
            // One LoginUser and one WebExceptionHandler are created here and passed to every
            // repository and client below, so all of them share the same user object and the same
            // handler.
            var loginUser = new LoginUser();
            var windowsAppInfo = new WindowsAppInfo();
            // Declared as ICloudAccessibility for AuthService, but cast back to
            // WebExceptionHandler for the constructors that take the concrete type. The casts
            // succeed because the object is created as a WebExceptionHandler right here.
            ICloudAccessibility cloudAccessibility = new WebExceptionHandler();
            ILocalUserRepository localUserRepository = new LoginUserService();

            var exchangeConfig = new DorlerexExchangeConfig();
            // UpdateConfig runs before the config is registered, so the web API clients find the
            // config in that state when they look it up.
            exchangeConfig.UpdateConfig();
            FastReporterServicesInstance.AddService(exchangeConfig);

            var refreshTokenRepository = new RefreshTokenRepository(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, loginUser);

            // The token service is shared by the repositories and all clients except
            // TokenLessWebApiClient, which is built without it.
            IAuthTokenService authTokenService = new AuthTokenService(loginUser, refreshTokenRepository, localUserRepository);
            ICloudWorkspaceRepository cloudWorkspaceRepository = new CloudWorkspaceRepository(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, authTokenService);
            ICloudOrganizationRepository cloudOrganizationRepository = new CloudOrganizationRepository(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, authTokenService);
            var authService = new AuthService(loginUser, localUserRepository, cloudWorkspaceRepository, cloudOrganizationRepository, cloudAccessibility);

            var measurementWebApiClient = new MeasurementWebApiClient(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, authTokenService);
            var adminWebApiClient = new AdminWebApiClient(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, authTokenService);
            var attachmentWebApiClient = new AttachmentWebApiClient(windowsAppInfo, (WebExceptionHandler)cloudAccessibility, authTokenService);
            var tokenLessWebApiClient = new TokenLessWebApiClient(windowsAppInfo, (WebExceptionHandler)cloudAccessibility);

            // AddService's type argument is inferred from each variable's declared type. So
            // localUserRepository is registered as ILocalUserRepository, while AuthService and the
            // clients are registered under their classes, and lookups must use those same types.
            FastReporterServicesInstance.AddService(loginUser);

            FastReporterServicesInstance.AddService(authService);
            FastReporterServicesInstance.AddService(localUserRepository);
            FastReporterServicesInstance.AddService(measurementWebApiClient);
            FastReporterServicesInstance.AddService(adminWebApiClient);
            FastReporterServicesInstance.AddService(attachmentWebApiClient);
            FastReporterServicesInstance.AddService(tokenLessWebApiClient);
        }
    }
}
