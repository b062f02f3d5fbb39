// The phone's part of the CalvaVel app: what the absent Android head does (the platform services, MauiProgram's app,
// its window and its start), then a scripted session through the app's own pages and view models against the
// monitoring service stand-in, printing what each page shows.
using System.Windows.Input;
using CalvaVelMonitoringService;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.Views;

namespace CalvaVelPhone
{
    /// <summary>The phone's application object: the services of the app it runs.</summary>
    public class PhoneApplication : IPlatformApplication
    {
        public PhoneApplication(MauiApp app) => Services = app.Services;

        public IServiceProvider Services { get; }

        /// <summary>Created on first use, once the phone is the current platform application.</summary>
        public IApplication Application => application ??= Services.GetRequiredService<IApplication>();

        private IApplication application;
    }

    /// <summary>The handler of the phone's only window: no screen behind it, only the app's services.</summary>
    public class PhoneWindowHandler : Microsoft.Maui.Handlers.ElementHandler<IWindow, object>
    {
        public PhoneWindowHandler() : base(new PropertyMapper<IWindow, PhoneWindowHandler>()) { }

        protected override object CreatePlatformElement() => new object();
    }

    /// <summary>The handler of the app itself, as the phone head sets it: the app's services, which its elements fall back to (animations).</summary>
    public class PhoneApplicationHandler : Microsoft.Maui.Handlers.ElementHandler<IApplication, object>
    {
        public PhoneApplicationHandler() : base(new PropertyMapper<IApplication, PhoneApplicationHandler>()) { }

        protected override object CreatePlatformElement() => new object();
    }

    public static class Phone
    {
        /// <summary>Installs the app afresh and creates it through MauiProgram, as the phone head does.</summary>
        public static Application Start()
        {
            if (Directory.Exists(PhoneFolder.Home))
                Directory.Delete(PhoneFolder.Home, true);
            Essentials.Install();
            var mauiApp = MauiProgram.CreateMauiApp();
            // Building the app makes its IGeolocation, which wraps Geolocation's default, that default: the fix
            // comes from the phone's own geolocation again, as on a device.
            typeof(Microsoft.Maui.Devices.Sensors.Geolocation).GetMethod("SetDefault", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { new PhoneGeolocation() });
            // The catalog the app asks is the service stand-in's, at the address the phone is given.
            mauiApp.Configuration["Settings:ApiCatalogUri"] = ServiceUrl + "catalog/";
            var platform = new PhoneApplication(mauiApp);
            IPlatformApplication.Current = platform;
            var app = (Application)platform.Application;
            var appHandler = new PhoneApplicationHandler();
            appHandler.SetMauiContext(new MauiContext(platform.Services));
            app.Handler = appHandler;
            var window = (Window)((IApplication)app).CreateWindow(null);
            // The window's handler carries the app's services, from which Shell creates the pages of its routes.
            var handler = new PhoneWindowHandler();
            handler.SetMauiContext(new MauiContext(platform.Services));
            window.Handler = handler;
            typeof(Application).GetMethod("SendStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(app, null);
            return app;
        }

        /// <summary>The service stand-in's address ($CALVAVEL_SERVICE_URL, default http://localhost:45310/).</summary>
        public static string ServiceUrl => Environment.GetEnvironmentVariable("CALVAVEL_SERVICE_URL") ?? "http://localhost:45310/";

        public static T Get<T>() => IPlatformApplication.Current.Services.GetRequiredService<T>();

        /// <summary>
        /// The page on screen. As the Shell renderer does, the phone creates the content of the Shell's current item
        /// and tells a page newly shown that it appears.
        /// </summary>
        public static Page CurrentPage
        {
            get
            {
                var shell = Shell.Current;
                var content = shell?.CurrentItem?.CurrentItem?.CurrentItem;
                if (content != null && shell.Navigation.NavigationStack.Count <= 1 && shell.Navigation.ModalStack.Count == 0)
                    ((IShellContentController)content).GetOrCreateContent();
                var page = shell?.CurrentPage ?? Application.Current.Windows[0].Page;
                if (page != _shown)
                {
                    _shown = page;
                    typeof(Page).GetMethod("SendAppearing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)?.Invoke(page, null);
                }

                return page;
            }
        }

        private static Page _shown;

        /// <summary>A tap on the page's start button (the test drawer's).</summary>
        public static void TapStart(Page page) =>
            ((IButton)page.GetVisualTreeDescendants().OfType<Ralsanex.CalvaVel.App.Pages.Views.StartButton>().Single().GetVisualTreeDescendants().OfType<Button>().First()).Clicked();

        /// <summary>What a page shows: its title, then the texts of its visible labels, entries and buttons.</summary>
        public static string Describe(Page page)
        {
            var lines = new List<string> { $"{page.GetType().Name}: {page.Title}" };
            Walk(page, text => lines.Add("  " + text));
            return string.Join(Environment.NewLine, lines.Distinct());
        }

        /// <summary>Hands the texts of an element's visible labels, entries and buttons, and the rows of its lists, to <paramref name="add"/>.</summary>
        private static void Walk(Element element, Action<string> add)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            var text = element switch
            {
                Label label => label.Text ?? label.FormattedText?.ToString(),
                Entry entry => $"[{entry.Placeholder}: {entry.Text}]",
                Button button => $"<{button.Text}>",
                _ => null
            };
            if (!string.IsNullOrWhiteSpace(text)) add(text.Trim());
            // The rows of a list are not children of the page; the phone draws each item with the list's template.
            if (element is ItemsView items && items.ItemsSource != null)
                foreach (var item in items.ItemsSource) add("- " + Row(item, items.ItemTemplate, items));
            if (element is ListView list && list.ItemsSource != null)
                foreach (var item in list.ItemsSource) add("- " + Row(item, list.ItemTemplate, list));
            foreach (var child in ((IElementController)element).LogicalChildren) Walk(child, add);
        }

        /// <summary>A row of a list: the texts of the item's template bound to the item, else the item's own text.</summary>
        private static string Row(object item, DataTemplate template, BindableObject list)
        {
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, list);
            if (template?.CreateContent() is not BindableObject content) return item?.ToString();
            content.BindingContext = item;
            var texts = new List<string>();
            Walk(content is ViewCell cell ? cell.View : (Element)content, texts.Add);
            return texts.Count > 0 ? string.Join(" | ", texts) : item?.ToString();
        }
    }

    public static class Program
    {
        public static int Main() => MainThread.Run(Session);

        private static void Run(ICommand command, object parameter = null)
        {
            if (!command.CanExecute(parameter)) throw new InvalidOperationException("the command is disabled");
            command.Execute(parameter);
        }

        /// <summary>Lets the main thread run what the last step started, until the app is quiet.</summary>
        private static async Task Settle(int milliseconds = 1500) => await Task.Delay(milliseconds);

        private static async Task<int> Session()
        {
            if (Environment.GetEnvironmentVariable("CALVAVEL_PHONE_TRACE") == "all")
                AppDomain.CurrentDomain.FirstChanceException += (_, e) => Console.WriteLine($"[trace] {e.Exception.GetType().Name}: {e.Exception.Message}");
            using var service = new MonitoringService(Phone.ServiceUrl);
            service.Start();
            var failures = 0;
            async Task Step(string name, Func<Task> step)
            {
                Console.WriteLine($"== {name}");
                try
                {
                    await step();
                    await Settle();
                    Console.WriteLine(Phone.Describe(Phone.CurrentPage));
                }
                catch (Exception ex)
                {
                    failures++;
                    Console.WriteLine($"!! {name}: {ex.GetType().Name}: {ex.Message}"); if (Environment.GetEnvironmentVariable("CALVAVEL_PHONE_TRACE") != null) Console.WriteLine(ex);
                }
            }

            await Step("start (boot)", async () => { Phone.Start(); await Task.CompletedTask; });
            if (IPlatformApplication.Current == null) return 1;
            var disclosure = Phone.Get<PermissionDisclosureViewModel>();
            await Step("permission disclosure (shown on a first launch or after an update), its pages", async () =>
            {
                // As the boot shows it, over its own page.
                await Shell.Current.GoToAsync("//Bootstrap/permissionDisclosure");
                // Its last page asks for the location permission, which the phone grants; the disclosure then ends.
                while (disclosure.CurrentPosition < disclosure.Items.Count)
                {
                    Console.WriteLine($"  page {disclosure.CurrentPosition + 1}: {disclosure.Items[disclosure.CurrentPosition].Title}");
                    var last = disclosure.CurrentPosition == disclosure.Items.Count - 1;
                    Run(disclosure.NextCommand);
                    await Settle(200);
                    if (last) break;
                }
                Console.WriteLine($"  disclosure completed: {Microsoft.Maui.Storage.Preferences.Default.Get(Ralsanex.CalvaVel.App.Resources.Localization.PREFERENCES_PERMISSION_DISCLOSURE_COMPLETED, false)}");
            });
            var instances = Phone.Get<InstanceSelectorViewModel>();
            await Step("instance selector: key \"ab\"", async () =>
            {
                instances.NewKey.Value = "ab";
                Run(instances.ValidateNewKeyCommand);
                Console.WriteLine($"  key valid: {!instances.NewKey.HasError} {instances.NewKey.Error}");
                await Task.CompletedTask;
            });
            await Step("instance selector: key \"DEMO01\", connect", async () =>
            {
                instances.NewKey.Value = "DEMO01";
                Run(instances.ValidateNewKeyCommand);
                Run(instances.ConnectCommand);
                await Task.CompletedTask;
            });
            await Step("sign in", async () => Run(Phone.Get<BootViewModel>().AuthenticateCommand));
            var routes = Phone.Get<OpticalRoutesViewModel>();
            await Step("find a route: \"main\"", async () =>
            {
                routes.RoutesSearchQuery = "main";
                Run(routes.SearchCommand, "main");
                await Settle();
                foreach (var route in routes.OpticalRoutes) Console.WriteLine($"  route {route.Id}: {route.Name}");
            });
            await Step("route details (a tap on the route found, which joins the search history)", async () => Run(routes.SaveHistoryAndNavigateToRouteDetailsCommand, routes.OpticalRoutes.First()));
            await Step("remote iOLM test on the route, with its GPS fix", async () =>
            {
                var details = Phone.Get<OpticalRouteDetailsViewModel>();
                Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
                await details.StartTestAsync(details.RouteId, details.TestSetupId, details.RtuId);
                // The page's viewer (a web view) draws the brief of the result: its length and its loss a wavelength.
                var brief = details.TestResult is Ralsanex.CalvaVel.App.Models.IolmTestResult { Json.Length: > 0 } iolm ? Newtonsoft.Json.Linq.JObject.Parse(iolm.Json) : null;
                Console.WriteLine($"  result: {details.TestResult?.GlobalVerdict} at {details.TestResult?.TestTime:u}, {brief?["LinkResults"]?["Length"]} m, {string.Join(", ", brief?["LinkResults"]?["Results"]?.Select(r => $"{r["Wavelength"]} nm loss {r["Loss"]} dB") ?? Array.Empty<string>())}");
            });
            var monitoring = Phone.Get<RouteMonitoringViewModel>();
            await Step("route monitoring (its troubleshooting measures, after the test)", async () =>
            {
                Run(monitoring.ReloadDataCommand);
                await Settle();
                Console.WriteLine($"  route {monitoring.Route.Id}: {string.Join(", ", monitoring.LatestTroubleshootingMeasures.Select(m => $"{m.TestCategory} ({m.FaultStatus})"))}; last HRD summary: {monitoring.LastFastMonitoringTestCategory}");
            });
            await Step("ad hoc HRD test on the route, from its ad hoc page's start button", async () =>
            {
                Run(Phone.Get<RouteBuildAndAdHocViewModel>().GoToAdhocTestCommand);
                await Settle();
                var details = (OpticalRouteDetailsViewModel)Phone.CurrentPage.BindingContext;
                Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.HRD);
                Phone.TapStart(Phone.CurrentPage);
                await Settle(3000);
                var result = details.TestResult as Ralsanex.CalvaVel.App.Models.HrdTestResult;
                Console.WriteLine($"  result: {result?.GlobalVerdict}, {result?.TestCategory}, {result?.HrdMeasurements.Count} element(s): {string.Join("; ", result?.HrdMeasurements.Select(e => $"port {e.PortId} at {e.Distance:0.0} m, {e.FormattedLoss} dB, {e.MeasurementStatus}") ?? Array.Empty<string>())}");
                Console.WriteLine(Phone.Describe(Phone.CurrentPage));
                Run(details.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.StandardiOLM);
                await Shell.Current.GoToAsync("..");
            });
            await Step("HRD summary of the route: test HRD now", async () =>
            {
                Run(monitoring.GoToHRDSummaryDetailsCommand);
                await Settle();
                var summary = Phone.Get<HrdSummaryViewModel>();
                Run(summary.TestHRDNowCommand);
                await Settle(3000);
                foreach (var e in summary.HRDSummaryResultsList ?? new()) Console.WriteLine($"  {e.Type} port {e.PortName}: {e.Distance:0.0} m, peak {e.FormattedPeakLevel}, loss {e.FormattedLoss}");
                Console.WriteLine(Phone.Describe(Phone.CurrentPage));
                await Shell.Current.GoToAsync("..");
                await Settle();
                Run(monitoring.ReloadDataCommand);
                await Settle();
                Console.WriteLine($"  monitoring's last HRD summary: {monitoring.LastFastMonitoringTestCategory} {monitoring.LastFastMonitoringTestDate}");
            });
            await Step("route being built: a linked port's details, an ad hoc HRD test on it", async () =>
            {
                var build = Phone.Get<RouteBuildAndAdHocViewModel>();
                foreach (var terminal in build.LinkedTerminals) Console.WriteLine($"  terminal {terminal.Id}: {terminal.Name}");
                Run(build.DisplayLinkedTerminalPortDetailsCommand, build.LinkedTerminals.First().Id);
                await Settle();
                Run(build.GoToPortTestDetailsCommand, build.CurrentTerminalPortDetails.First());
                await Settle();
                var port = Phone.Get<OpticalTerminalPortDetailsViewModel>();
                Console.WriteLine(Phone.Describe(Phone.CurrentPage));
                Run(port.UpdateTestTypeCommand, Ralsanex.CalvaVel.App.Models.Enums.TestType.HRD);
                await port.StartTestAsync(port.RouteId, port.TestSetupId, port.RtuId, port.OpticalDevicePort?.Id.ToString());
                var result = port.TestResult as Ralsanex.CalvaVel.App.Models.HrdTestResult;
                Console.WriteLine($"  result on port {port.OpticalDevicePort?.PortNumber}: {result?.GlobalVerdict}, {result?.HrdMeasurements.Count} element(s)");
                // Shown again, the page loads the port's last result: only the HRD at this port.
                Run(port.LoadDetailsCommand);
                await Settle();
                Console.WriteLine(Phone.Describe(Phone.CurrentPage));
                await Shell.Current.GoToAsync("..");
            });
            await Step("feeder calibration of the route", async () =>
            {
                Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToFeederCalibrationCommand);
                await Settle();
                var calibration = Phone.Get<FeederCalibrationViewModel>();
                Run(calibration.CalibrateCommand);
                await Settle(3000);
                Console.WriteLine($"  calibration: {calibration.FeederCalibration?.GlobalVerdict}, {calibration.FeederCalibration?.Length} m, {calibration.FeederCalibration?.Loss} dB at {calibration.FeederCalibration?.Wavelength} nm, {calibration.FeederCalibration?.State}, calibrated {calibration.FeederCalibrated}");
                await Shell.Current.GoToAsync("..");
            });
            await Step("peak reference of the route", async () =>
            {
                Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToRefreshCommand);
                await Settle();
                Run(Phone.Get<RefreshPeakReferenceViewModel>().RefreshCommand);
                await Settle(3000);
                Console.WriteLine($"  peak references the unit took: {string.Join(", ", service.PeakReferences)}");
            });
            await Step("tone on the route", async () =>
            {
                Run(Phone.Get<OpticalRouteDetailsViewModel>().GoToGenerateToneCommand);
                await Settle();
                var tone = Phone.Get<GenerateToneViewModel>();
                Run(tone.GenerateToneCommand);
                await Settle();
                Console.WriteLine($"  tones the unit sent: {string.Join(", ", service.Tones)}");
            });
            var terminals = Phone.Get<OpticalTerminalsViewModel>();
            await Step("terminal inventory: find \"terminal 10\"", async () =>
            {
                await Shell.Current.GoToAsync("//terminals");
                terminals.TerminalsSearchQuery = "terminal 10";
                Run(terminals.SearchCommand, "terminal 10");
                await Settle();
                foreach (var terminal in terminals.OpticalTerminals) Console.WriteLine($"  terminal {terminal.Id}: {terminal.Name}, {terminal.PortCount} ports");
            });
            await Step("terminal inventory: create \"Cabinet 7\" with 4 ports, linked to route 102", async () =>
            {
                await Shell.Current.GoToAsync("createOpticalTerminal", new Dictionary<string, object> { ["routeId"] = "102", ["routeName"] = "Feeder Main St 02" });
                var create = Phone.Get<CreateOpticalTerminalViewModel>();
                create.OpticalTerminalName.Value = "Cabinet 7";
                Run(create.ValidateTerminalNameCommand);
                create.OpticalTerminalNumberOfPorts.Value = 4;
                Run(create.ValidatePortNumberCommand);
                Run(create.ToggleCheckedForPortCommand, 4);
                Run(create.CreateOpticalTerminalCommand);
                await Settle();
                foreach (var (route, ports) in service.LinkedPorts)
                    Console.WriteLine($"  route {route} crosses: {string.Join(", ", ports.Select(p => $"{p["deviceName"]} port {p["number"]}"))}");
            });
            await Step("link a port of \"Cabinet 7\" to route 101", async () =>
            {
                await Shell.Current.GoToAsync("LinkRouteToOpticalTerminal?routename=Feeder%20Main%20St%2001&routeid=101");
                var link = Phone.Get<LinkRouteToOpticalTerminalViewModel>();
                link.TerminalsSearchQuery = "cabinet";
                Run(link.SearchCommand, "cabinet");
                await Settle();
                Run(link.NavigateToTerminalPortSelectionCommand, link.OpticalTerminals.First());
                await Settle();
                var selection = (TerminalPortSelectionViewModel)Phone.CurrentPage.BindingContext;
                foreach (var port in selection.OpticalTerminalDetailPorts) Console.WriteLine($"  port {port.PortNumber}: routes {string.Join(" ", port.Routes ?? new())}");
                selection.OpticalTerminalDetailPorts.First(p => p.PortNumber == 4).Checked = true;
                Run(selection.ConfirmSelectionCommand);
                await Settle();
                foreach (var (route, ports) in service.LinkedPorts)
                    Console.WriteLine($"  route {route} crosses: {string.Join(", ", ports.Select(p => $"{p["deviceName"]} port {p["number"]}"))}");
            });
            await Step("settings: analytics off, then factory reset", async () =>
            {
                await Shell.Current.GoToAsync("Settings");
                var settings = (SettingsViewModel)Phone.CurrentPage.BindingContext;
                settings.CollectAnalyticsData = false;
                Console.WriteLine($"  collect analytics: {settings.CollectAnalyticsData}");
                Run(settings.ResetToFactoryDefaultSettingsCommand);
                Console.WriteLine($"  after factory reset: {settings.CollectAnalyticsData}");
            });
            await Step("support page (from the menu)", async () =>
            {
                Shell.Current.CurrentItem = Shell.Current.Items.First(item => item.Title == Ralsanex.CalvaVel.App.Resources.Localization.MENU_SUPPORT);
                await Task.CompletedTask;
            });
            await Step("licence agreement", async () => await Shell.Current.GoToAsync("licenseAgreement"));
            await Step("logout", async () => Run(((MainPageShell)Shell.Current).ExecuteLogout));
            await Step("sign in again", async () => Run(Phone.Get<BootViewModel>().AuthenticateCommand));
            await Step("search history (the query cleared at logout): its route opened again", async () =>
            {
                foreach (var item in routes.OpticalRoutesHistory) Console.WriteLine($"  history: {item.Name}");
                Run(routes.NavigateToSearchHistoryItemCommand, routes.OpticalRoutesHistory.First());
                await Task.CompletedTask;
            });
            Console.WriteLine($"{failures} step(s) failed");
            return failures == 0 ? 0 : 1;
        }
    }
}
