// The phone's part of the OPM app: what the absent Android head does (Forms.Init, the platform's
// registrations, App and its start), then a scripted session through the app's own pages and view
// models, printing what each step shows.
using System;
using System.Linq;
using System.Threading.Tasks;
using DryIoc;
using Ralsanex.Common.Droid;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.Interactives.Pdf;
using Ralsanex.Common.Persistence;
using Ralsanex.Opm.MobileApp;
using Rg.Plugins.Popup.Services;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Opm.MobileApp.ViewModels;
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Xamarin.Forms;

namespace OpmPhone
{
    public static class Phone
    {
        /// <summary>Installs the app afresh and builds its container as the phone head does.</summary>
        public static IContainer CreateContainer()
        {
            // A fresh install, so that the scripted session meets the app as on its first start
            // (no disclosure accepted, no device to reconnect, the meter's measurements not yet copied).
            if (System.IO.Directory.Exists(PhoneFolders.Home))
                System.IO.Directory.Delete(PhoneFolders.Home, true);
            // The app's sandbox: its home (Personal) and Documents folders lie under the phone's folder.
            Environment.SetEnvironmentVariable("HOME", PhoneFolders.Get("files"));
            PhoneFolders.Get("files/Documents");
            Forms.Init();
            var container = new Container(Rules.Default.WithConcreteTypeDynamicRegistrations());
            AndroidCommonPlugin.Initialize(container);
            new AppInitializer().Initialize(container);
            container.Register<IStoreFileProvider, PhoneStoreFileProvider>(Reuse.Singleton);
            container.Register<IFileManager, PhoneFileManager>(Reuse.Singleton);
            container.Register<IHtmlToPdfConverter, PhoneHtmlToPdfConverter>(Reuse.Singleton);
            container.Register<Ralsanex.Common.Mobile.Interactives.File.FileSharer.IFileSharer, PhoneFileSharer>(Reuse.Singleton);
            container.Register<Ralsanex.Common.GeolocationUtil.IGeolocator, PhoneGeolocator>(Reuse.Singleton);
            container.Register<Ralsanex.Common.Mobile.Information.IApplicationInformationProvider, PhoneInformationProvider>(Reuse.Singleton);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = new PhoneActivity();
            return container;
        }

        /// <summary>Creates the app and starts it, as the platform does when the app is launched.</summary>
        public static App Start(IContainer container)
        {
            var app = new App(container);
            Application.Current = app;
            typeof(Application).GetMethod("SendStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .Invoke(app, null);
            return app;
        }
    }

    public static class Program
    {
        public static int Main() => MainThread.Run(Session);

        private static async Task<int> Session()
        {
            var container = Phone.CreateContainer();
            var app = Phone.Start(container);
            await Settle();
            Show("start", app.MainPage);
            var failures = 0;

            async Task Step(string name, Func<Task<string>> step)
            {
                try
                {
                    // A step that waits on something the headless phone never answers gives up.
                    var run = step();
                    if (await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(15))) != run)
                        throw new TimeoutException("no answer within 15 s");
                    Console.WriteLine($"[{name}] {await run}");
                }
                catch (Exception e)
                {
                    failures++;
                    e = e.GetBaseException();
                    Console.WriteLine($"[{name}] failed: {e.GetType().Name}: {e.Message}");
                    if (Environment.GetEnvironmentVariable("OPM_PHONE_TRACE") != null)
                        Console.WriteLine(e.StackTrace);
                }
                await Settle();
            }

            var navigation = app.MainPage.Navigation;
            var menu = (MenuViewModel)((FlyoutPage)navigation.NavigationStack[0]).Flyout.BindingContext;

            await Step("permission disclosure", async () =>
            {
                var page = navigation.ModalStack.LastOrDefault();
                if (page == null)
                    return "not shown (already disclosed)";
                // Its view model is internal to the app: the "accept" button's command is read as the page binds it.
                var accept = (IAsyncCommand)page.BindingContext.GetType().GetProperty("ClosePermissionDisclosurePageCommand").GetValue(page.BindingContext);
                await accept.ExecuteAsyncIfCan();
                return $"{page.GetType().Name} accepted; modal pages left: {navigation.ModalStack.Count}";
            });

            DetectorViewModel detector = null;
            await Step("scan", async () =>
            {
                await menu.ConnectCommand.ExecuteAsyncIfCan(null);
                var repository = container.Resolve<IAppSettingRepository>();
                if (!(await repository.GetById(repository.SimulatorIsEnabledId, false)).Value)
                {
                    // Five taps on the detector's title toggle the simulator; a popup asks to confirm.
                    // The list shows it from the next scan: back, then the detector again.
                    detector = (DetectorViewModel)Top(navigation).BindingContext;
                    await detector.ToggleSimulatorCommand.ExecuteAsyncIfCan(null);
                    var popup = PopupNavigation.Instance.PopupStack.Last();
                    await ((ActionPopupViewModel)popup.BindingContext).PressOkCommand.ExecuteAsyncIfCan(null);
                    await Settle();
                    await navigation.PopAsync();
                    await menu.ConnectCommand.ExecuteAsyncIfCan(null);
                }
                detector = (DetectorViewModel)Top(navigation).BindingContext;
                await Settle(1000);
                if (detector.Initialization.IsFaulted) throw detector.Initialization.Exception;

                return $"{Top(navigation).GetType().Name} lists {string.Join(", ", detector.PowerMeters.Select(d => d.Name))}";
            });

            var session = (SessionViewModel)((NavigationPage)((FlyoutPage)navigation.NavigationStack[0]).Detail).RootPage.BindingContext;
            await Step("connect", async () =>
            {
                var connecting = detector.SelectDeviceCommand.ExecuteAsyncIfCan(detector.PowerMeters.First());
                // The meter holds measurements: the live view asks whether to copy them; the user accepts.
                var copy = "";
                ActionPopupViewModel pressed = null;
                while (!connecting.IsCompleted)
                {
                    await Settle(200);
                    if (PopupNavigation.Instance.PopupStack.LastOrDefault()?.BindingContext is ActionPopupViewModel popup && popup != pressed)
                    {
                        pressed = popup;
                        copy = $"{popup.PopupTitle} accepted; ";
                        await popup.PressOkCommand.ExecuteAsyncIfCan(null);
                    }
                }
                await connecting;
                await Settle(2000);
                var current = container.Resolve<ISessionManager>().CurrentSession;
                return $"{copy}session open on {current?.Device.Name ?? "nothing"}; live view: {session.LiveMeasurement?.GetType().Name ?? "none"}; page {Top(navigation).GetType().Name}";
            });

            await Step("settings", async () =>
            {
                await menu.SettingsCommand.ExecuteAsyncIfCan(null);
                var settings = (SettingsViewModel)Top(navigation).BindingContext;
                await settings.Initialization;
                settings.IsGeolocationEnabled = !settings.IsGeolocationEnabled;
                await Settle(300);
                var repository = container.Resolve<IAppSettingRepository>();
                var saved = await repository.GetById(repository.GeolocationIsEnabledId, false);
                return $"{Top(navigation).GetType().Name}: geolocation set to {settings.IsGeolocationEnabled}, saved value {saved.Value}";
            });

            await Step("measure", async () =>
            {
                var live = (PpmLiveMeasurementViewModel)session.LiveMeasurement;
                await live.TakeMeasurementCommand.ExecuteAsyncIfCan(null);
                // The meter reports the stored measurement in its next live data; the live view downloads it.
                while (live.DowloadAndStoreMeasurementTask == null)
                    await Settle();
                await live.DowloadAndStoreMeasurementTask;
                var taken = (await container.Resolve<IAppMeasurementService>().GetAll()).OrderByDescending(m => m.Timestamp).First();
                return $"{taken.Name} stored at {taken.Geolocation?.Latitude},{taken.Geolocation?.Longitude}";
            });

            MeasurementsViewModel measurements = null;
            await Step("list", async () =>
            {
                await menu.MeasurementsCommand.ExecuteAsyncIfCan(null);
                measurements = (MeasurementsViewModel)Top(navigation).BindingContext;
                await Settle(500);
                return $"{Top(navigation).GetType().Name}: {measurements.Measurements.Count} measurement(s) " +
                       string.Join("; ", measurements.Measurements.Take(3).Select(m => $"{m.Measurement.Name} {m.Status} at {m.Measurement.Geolocation?.Latitude},{m.Measurement.Geolocation?.Longitude}"));
            });

            await Step("export", async () =>
            {
                var details = container.Resolve<IMeasurementViewModelFactory>().CreateMeasurementDetailsViewModel(measurements.Measurements.First().Measurement);
                await details.ExportJsonCommand.ExecuteAsyncIfCan();
                await details.ExportPdfCommand.ExecuteAsyncIfCan();
                var files = System.IO.Directory.GetFiles(PhoneFolders.Get("shared"));
                return string.Join("; ", files.Select(f => $"{System.IO.Path.GetFileName(f)} ({new System.IO.FileInfo(f).Length} bytes)"));
            });

            await Step("licence agreement", async () =>
            {
                await menu.SupportCommand.ExecuteAsyncIfCan(null);
                ((SupportViewModel)Top(navigation).BindingContext).OpenEndUserLicenseAgreementPageCommand.Execute(null);
                await Settle();
                var page = navigation.ModalStack.Last();
                var text = ((EndUserLicenseAgreementViewModel)page.BindingContext).EndUserLicenseAgreementContent;
                return $"{page.GetType().Name} shows: {System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>|\\s+", " ").Trim()}";
            });

            return failures;
        }

        private static Page Top(INavigation navigation) => navigation.NavigationStack.Last();

        /// <summary>Lets the work queued on the main thread and the devices' timers run.</summary>
        private static Task Settle(int milliseconds = 100) => Task.Delay(milliseconds);

        private static void Show(string step, Page page)
        {
            Console.WriteLine($"[{step}] {Describe(page)}");
        }

        private static string Describe(Page page)
        {
            switch (page)
            {
                case NavigationPage navigation:
                    return $"{navigation.GetType().Name}[{string.Join(" > ", navigation.Navigation.NavigationStack.Select(Describe))}]";
                case FlyoutPage flyout:
                    return $"{flyout.GetType().Name}(flyout {Describe(flyout.Flyout)}, detail {Describe(flyout.Detail)})";
                default:
                    return $"{page.GetType().Name} \"{page.Title}\" bound to {page.BindingContext?.GetType().Name ?? "nothing"}";
            }
        }
    }
}
