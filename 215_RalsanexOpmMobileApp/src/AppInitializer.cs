/*
 * Builds the app's dependency-injection setup on a DryIoc container. It first lets the Common,
 * Opm, Mpc and Ppm plugins add their own registrations. It then registers the shared popup
 * navigation object and maps app service interfaces to their implementations. All of those
 * mappings use singleton reuse, so each interface resolves to one shared object per container.
 */
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.ViewModels.Settings;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Opm.MobileApp.Models.Settings;
using Logging = Ralsanex.Opm.MobileApp.Logging;
using Ralsanex.Logging.Sinks;
using DryIoc;
using Ralsanex.Opm.Models.Measurements;
using Ralsanex.Opm.Models.Sessions;
using Ralsanex.Opm.MobileApp.Models.Sensors;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.MobileApp.Pages.Sessions;
using Xamarin.Forms;
using Ralsanex.Opm.ViewModels.Sessions;
using Ralsanex.Opm.MobileApp.Models.Devices;
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Ralsanex.Logging;
using Ralsanex;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Models.Resources;
using Ralsanex.Opm.MobileApp.Views;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Ralsanex.Common;
using Ralsanex.Common.Mobile.Information;
using Ralsanex.Common.Mobile.Interactives.Email;
using Ralsanex.Common.Mobile.Interactives.File.FilePicker;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Core;
using Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations;
using Ralsanex.Mpc;
using Ralsanex.Ppm;
using Ralsanex.Opm.Resources;

namespace Ralsanex.Opm.MobileApp
{
    public class AppInitializer
    {
        /// <summary>
        /// Must run before anything is resolved from the container. It is virtual, so a subclass
        /// can replace or extend the registrations.
        /// </summary>
        public virtual void Initialize(IContainer container)
        {
            // Plugin registrations come first, and the app-specific mappings are added after them
            // on the same container.
            CommonPlugin.Initialize(container);
            OpmPlugin.Initialize(container);

            MpcPlugin.Initialize(container);
            PpmPlugin.Initialize(container);

            // Registers the library's existing static popup navigation object rather than letting
            // the container construct one, so everything resolving IPopupNavigation shares that
            // single instance.
            container.RegisterInstance<IPopupNavigation>(PopupNavigation.Instance);

            // Reuse.Singleton means the container creates each implementation once, when it is
            // first resolved, and hands that same object to every later resolution in this
            // container.
            container.Register<IApplicationInformationProvider, ApplicationInformationProvider>(Reuse.Singleton);
            container.Register<IActionPopupService, ActionPopupService>(Reuse.Singleton);
            container.Register<INavigator, Navigator>(Reuse.Singleton);
            container.Register<IFilePicker, FilePicker>(Reuse.Singleton);
            container.Register<IFileSharer, FileSharer>(Reuse.Singleton);
            container.Register<IEmailer, Emailer>(Reuse.Singleton);
            container.Register<ITelemetrySettings, TelemetrySettings>(Reuse.Singleton);
            container.Register<IAppMeasurementService, AppMeasurementService>(Reuse.Singleton);
            container.Register<IAppSettingsService, AppSettingsService>(Reuse.Singleton);
            container.Register<IDeviceSessionFactory, DeviceSessionFactory>(Reuse.Singleton);
            container.Register<IMeasurementToJsonConverter, MeasurementToJsonConverter>(Reuse.Singleton);
            container.Register<IMeasurementToPdfConverter, MeasurementToPdfConverter>(Reuse.Singleton);
            // Written with qualified names because neither export namespace is imported by this
            // file's usings.
            container.Register<Mpc.Measurements.Export.IMpcMeasurementExportService, Models.Measurements.Export.MpcMeasurementExportService>(Reuse.Singleton);
            container.Register<IOpmDeviceFactory, OpmDeviceFactory>(Reuse.Singleton);
            container.Register<IResourceRepository, ResourceRepository>(Reuse.Singleton);
            container.Register<IDeviceFactory, DeviceFactory>(Reuse.Singleton);
            container.Register<IMeasurementViewModelFactory, MeasurementViewModelFactory>(Reuse.Singleton);
            container.Register<IRealtimeMeasurementsFactory, RealtimeMeasurementsFactory>(Reuse.Singleton);
            container.Register<IReferenceFactory, ReferenceFactory>(Reuse.Singleton);
            container.Register<ITestConfigurationThresholdsFactory, TestConfigurationThresholdsFactory>(Reuse.Singleton);
            container.Register<ITestConfigurationViewModelFactory, TestConfigurationViewModelFactory>(Reuse.Singleton);
        }
    }
}
