using System;
using System.Linq;
using System.Threading.Tasks;
using DryIoc;
using OpmPhone;
using Ralsanex.Opm.AppSettings.Repositories;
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
        // One install and one start for the tests: a second start in the same folders fails in the
        // app's store migration (the database it moves is already there).
        private static IContainer _container;

        private static void OnPhone(Func<IContainer, Task> job) =>
            MainThread.Run(async () =>
            {
                if (_container == null)
                {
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
    }
}
