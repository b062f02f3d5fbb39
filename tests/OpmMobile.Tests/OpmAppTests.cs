using System;
using System.Linq;
using System.Threading.Tasks;
using DryIoc;
using OpmPhone;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Rg.Plugins.Popup.Services;
using Ralsanex.Opm.MobileApp.ViewModels;
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.MobileApp.Views.Devices;
using Xamarin.Forms;
using Xunit;

namespace OpmMobile.Tests
{
    /// <summary>The app's jobs, through its pages and view models, on the phone stand-in (OpmPhone).</summary>
    public class OpmAppTests
    {
        // One install and one start for the tests: the connection and the copy of the meter's
        // measurements are shared by the tests.
        private static IContainer _container;

        private static void OnPhone(Func<IContainer, Task> job) =>
            MainThread.Run(async () =>
            {
                if (_container == null)
                {
                    // The phone's folders of its own: the example, run meanwhile, empties its default folders.
                    Environment.SetEnvironmentVariable("OPM_PHONE_HOME", System.IO.Path.Combine(AppContext.BaseDirectory, "phone"));
                    _container = Phone.CreateContainer();
                    Phone.Start(_container);
                }
                await job(_container);
                return 0;
            });

        [Fact]
        public void ScanListsTheSimulatorOnlyWhenItIsEnabled()
        {
            OnPhone(async container =>
            {
                var settings = container.Resolve<IAppSettingRepository>();
                var simulator = await settings.GetById(settings.SimulatorIsEnabledId, false);

                simulator.Value = false;
                await settings.Save(simulator);
                var detector = (DetectorViewModel)container.Resolve<DetectorPage>().BindingContext;
                await Task.Delay(300);
                Assert.Empty(detector.PowerMeters);
                detector.Dispose();

                simulator.Value = true;
                await settings.Save(simulator);
                detector = (DetectorViewModel)container.Resolve<DetectorPage>().BindingContext;
                await Task.Delay(300);
                Assert.StartsWith("PPM-350D", Assert.Single(detector.PowerMeters).Name);
                detector.Dispose();
            });
        }

        [Fact]
        public void GeolocationSettingIsSavedAndReadBack()
        {
            OnPhone(async container =>
            {
                var page = container.Resolve<SettingsPage>();
                var viewModel = (SettingsViewModel)page.BindingContext;
                await viewModel.Initialization;
                var wanted = !viewModel.IsGeolocationEnabled;

                viewModel.IsGeolocationEnabled = wanted;
                await Task.Delay(300);

                var reread = (SettingsViewModel)container.Resolve<SettingsPage>().BindingContext;
                await reread.Initialization;
                Assert.Equal(wanted, reread.IsGeolocationEnabled);
            });
        }

        [Fact]
        public void LicenceAgreementPageShowsTheAgreement()
        {
            OnPhone(async container =>
            {
                var support = (SupportViewModel)container.Resolve<SupportPage>().BindingContext;
                var navigation = Application.Current.MainPage.Navigation;
                while (navigation.ModalStack.Count > 0)
                    await navigation.PopModalAsync();

                support.OpenEndUserLicenseAgreementPageCommand.Execute(null);
                await Task.Delay(100);

                var page = Assert.IsType<EndUserLicenseAgreementPage>(navigation.ModalStack.Last());
                Assert.Contains("End user license agreement", ((EndUserLicenseAgreementViewModel)page.BindingContext).EndUserLicenseAgreementContent);
            });
        }

        /// <summary>A job that the app never finishes fails the test instead of holding it.</summary>
        private static async Task<T> Within<T>(Task<T> job, int seconds = 20)
        {
            if (await Task.WhenAny(job, Task.Delay(TimeSpan.FromSeconds(seconds))) != job)
                throw new TimeoutException("the app did not finish within " + seconds + " s");
            return await job;
        }

        private static SessionViewModel SessionView() =>
            (SessionViewModel)((NavigationPage)((FlyoutPage)Application.Current.MainPage.Navigation.NavigationStack[0]).Detail).RootPage.BindingContext;

        /// <summary>Connects the simulator through the detector, accepting the copy of the meter's measurements.</summary>
        private static async Task<IDeviceSession> Connect(IContainer container)
        {
            var sessions = container.Resolve<ISessionManager>();
            if (sessions.CurrentSession != null)
                return sessions.CurrentSession;
            var settings = container.Resolve<IAppSettingRepository>();
            var simulator = await settings.GetById(settings.SimulatorIsEnabledId, false);
            simulator.Value = true;
            await settings.Save(simulator);
            var detector = (DetectorViewModel)container.Resolve<DetectorPage>().BindingContext;
            await Task.Delay(300);

            var connecting = detector.SelectDeviceCommand.ExecuteAsyncIfCan(detector.PowerMeters.First());
            await Within(Task.Run(async () =>
            {
                while (!(PopupNavigation.Instance.PopupStack.LastOrDefault()?.BindingContext is ActionPopupViewModel)) await Task.Delay(50);
                return 0;
            }));
            await ((ActionPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext).PressOkCommand.ExecuteAsyncIfCan(null);
            await Within(connecting.ContinueWith(t => t.IsCompletedSuccessfully));
            return sessions.CurrentSession;
        }

        [Fact]
        public void ConnectOpensTheSimulatorsSessionAndItsLiveView()
        {
            OnPhone(async container =>
            {
                var session = await Connect(container);

                Assert.StartsWith("PPM-350D", session.Device.Name);
                await Task.Delay(1000);
                var live = Assert.IsType<PpmLiveMeasurementViewModel>(SessionView().LiveMeasurement);
                Assert.NotNull(live.Measurement);
                Assert.NotEmpty(await container.Resolve<IAppMeasurementService>().GetAll());
            });
        }

        [Fact]
        public void MeasurementTakenIsSavedWithItsPositionAndListed()
        {
            OnPhone(async container =>
            {
                Environment.SetEnvironmentVariable("GEOLOCATOR_POSITION", "45.5,-73.6");
                await Connect(container);
                var settings = container.Resolve<IAppSettingRepository>();
                var geolocation = await settings.GetById(settings.GeolocationIsEnabledId, false);
                geolocation.Value = true;
                await settings.Save(geolocation);
                var live = (PpmLiveMeasurementViewModel)SessionView().LiveMeasurement;
                var before = (await container.Resolve<IAppMeasurementService>().GetAll()).Count;

                await Within(live.TakeMeasurementCommand.ExecuteAsyncIfCan(null).ContinueWith(t => 0));
                await Within(Task.Run(async () =>
                {
                    while (live.DowloadAndStoreMeasurementTask == null) await Task.Delay(50);
                    return 0;
                }));
                await Within(live.DowloadAndStoreMeasurementTask.ContinueWith(t => 0));

                var list = (MeasurementsViewModel)container.Resolve<MeasurementsPage>().BindingContext;
                await list.Initialization;
                Assert.Equal(before + 1, list.Measurements.Count);
                var taken = list.Measurements.Select(m => m.Measurement).OrderByDescending(m => m.Timestamp).First();
                Assert.Equal(45.5, taken.Geolocation.Latitude);
                Assert.Equal(-73.6, taken.Geolocation.Longitude);
            });
        }

        [Fact]
        public void TheMetersTestConfigurationsAreListedAndAConfigurationIsShared()
        {
            OnPhone(async container =>
            {
                await Connect(container);
                var list = container.Resolve<Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations.ITestConfigurationViewModelFactory>().CreateTestConfigurationsViewModel();
                await Within(list.Initialization.ContinueWith(t => t.Exception));
                Assert.True(list.Initialization.IsCompletedSuccessfully, list.Initialization.Exception?.GetBaseException().Message);
                var items = list.TestConfigs.SelectMany(group => group).ToList();
                Assert.Equal(2, items.Count);

                await items[0].NavigateToDetailsCommand.ExecuteAsyncIfCan(null);
                var details = Assert.IsType<Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations.PpmTestConfigurationDetailsViewModel>(
                    Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext);
                details.ShareTestConfigCommand.Execute(null);
                var file = Assert.Single(System.IO.Directory.GetFiles(PhoneFolders.Get("shared"), "*.ppmc"));
                var shared = new Ralsanex.Ppm.TestConfigurations.Conversion.PpmTestConfigConverter().ConvertToPpmTestConfigs(System.IO.File.ReadAllBytes(file));
                Assert.Equal(details.DeviceTestConfig.TestConfig.Name, Assert.Single(shared).Name);
                await Application.Current.MainPage.Navigation.PopAsync();
            });
        }

        [Fact]
        public void ASimplexMpcMeasurementSavedWithoutAResultOpens()
        {
            OnPhone(container =>
            {
                var measurement = new Ralsanex.Mpc.Measurements.MpcMeasurement(Guid.NewGuid(), "MPC1", DateTimeOffset.Now, new Ralsanex.Opm.Modules.Module { Id = "mpc" }, Ralsanex.Opm.Measurements.MeasurementType.Power)
                {
                    Identification = new Ralsanex.Opm.Measurements.Identification(),
                    TestConfig = new Ralsanex.Mpc.TestConfigurations.MpcTestConfigDataModel()
                };

                var details = container.Resolve<IMeasurementViewModelFactory>().CreateMeasurementDetailsViewModel(measurement);

                Assert.Empty(Assert.Single(details.ChannelGroups));
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void JsonExportSharesTheMeasurement()
        {
            OnPhone(async container =>
            {
                await Connect(container);
                var measurement = (await container.Resolve<IAppMeasurementService>().GetAll()).First();
                var details = container.Resolve<IMeasurementViewModelFactory>().CreateMeasurementDetailsViewModel(measurement);

                await details.ExportJsonCommand.ExecuteAsyncIfCan();

                var file = Assert.Single(System.IO.Directory.GetFiles(PhoneFolders.Get("shared"), measurement.Name + "*.json"));
                var json = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(file));
                Assert.Equal("OPM-R-1.0", (string)json["Schema"]);
                Assert.Equal(measurement.Name, (string)json["TestMetadata"]["Name"]);
                Assert.Equal(measurement.Id.ToString(), (string)json["Id"]);
                Assert.NotEmpty(json["Measurements"]);
            });
        }
    }
}
