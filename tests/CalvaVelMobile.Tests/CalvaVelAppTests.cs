using System;
using System.Linq;
using System.Threading.Tasks;
using CalvaVelMonitoringService;
using CalvaVelPhone;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App.Pages;
using Ralsanex.CalvaVel.App.Services.AuthenticationService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.ViewModels.Validation;
using Ralsanex.CalvaVel.App.Views;
using Xunit;

namespace CalvaVelMobile.Tests
{
    /// <summary>The app's jobs, through its pages and view models, on the phone stand-in against the service stand-in.</summary>
    public class CalvaVelAppTests
    {
        // One install, one start and one service for the tests of this class.
        private static MonitoringService _service;

        private static void OnPhone(Func<Task> job) =>
            MainThread.Run(async () =>
            {
                if (_service == null)
                {
                    Environment.SetEnvironmentVariable("CALVAVEL_PHONE_HOME", System.IO.Path.Combine(AppContext.BaseDirectory, "phone"));
                    _service = new MonitoringService();
                    _service.Start();
                    Phone.Start();
                }
                await job();
                return 0;
            });

        private static async Task Settle() => await Task.Delay(1000);

        /// <summary>Lets the phone run until the condition holds, for at most ten seconds.</summary>
        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; waited < 10000 && !condition(); waited += 100)
                await Task.Delay(100);
        }

        private static void Run(System.Windows.Input.ICommand command, object parameter = null)
        {
            Assert.True(command.CanExecute(parameter));
            command.Execute(parameter);
        }

        private static async Task UseKey(string key)
        {
            if (Shell.Current.CurrentPage is not InstanceSelectorPage)
                await Shell.Current.GoToAsync("instanceSelector");
            var instances = Phone.Get<InstanceSelectorViewModel>();
            instances.NewKey.Value = key;
            Run(instances.ValidateNewKeyCommand);
            Run(instances.ConnectCommand);
            await Until(() => Phone.CurrentPage is BootPage || instances.NewKey.HasError);
            await Settle();
        }

        private static async Task SignIn()
        {
            if (Phone.Get<IAuthenticationService>().AccessTokenIsValid()) return;
            if (Phone.Get<IEndpointsService>().GetCurrentEndpoint() == null) await UseKey("DEMO01");
            Run(Phone.Get<BootViewModel>().AuthenticateCommand);
            await Until(() => Phone.CurrentPage is OpticalRoutesPage);
        }

        [Fact]
        public void CatalogKeyIsSixLettersOrDigits()
        {
            var rule = new CatalogKeyValidationRule<string>();
            Assert.True(rule.Check("DEMO01"));
            Assert.False(rule.Check("ab"));
            Assert.False(rule.Check("DEMO-1"));
            Assert.False(rule.Check(null));
        }

        [Fact]
        public void AKeyTheCatalogDoesNotHoldIsRefused() => OnPhone(async () =>
        {
            var before = Phone.Get<IEndpointsService>().GetCurrentKey();
            await UseKey("ZZZZ99");
            var instances = Phone.Get<InstanceSelectorViewModel>();
            Assert.True(instances.NewKey.HasError);
            Assert.Equal(before, Phone.Get<IEndpointsService>().GetCurrentKey());
        });

        [Fact]
        public void SignInFindsARouteAndShowsItsDetails() => OnPhone(async () =>
        {
            await SignIn();
            Assert.True(Phone.Get<IAuthenticationService>().AccessTokenIsValid());
            Assert.IsType<OpticalRoutesPage>(Phone.CurrentPage);

            var routes = Phone.Get<OpticalRoutesViewModel>();
            Run(routes.SearchCommand, "main st");
            await Until(() => routes.OpticalRoutes.Count > 0);
            Assert.Equal(new[] { "Feeder Main St 01", "Feeder Main St 02" }, routes.OpticalRoutes.Select(r => r.Name));

            await routes.GoToDetails(routes.OpticalRoutes[1]);
            await Until(() => Phone.CurrentPage is OpticalRouteDetailsPage);
            Assert.IsType<OpticalRouteDetailsPage>(Phone.CurrentPage);
            var details = Phone.Get<OpticalRouteDetailsViewModel>();
            Assert.Equal("102", details.RouteId);
            Assert.Equal("1020", details.TestSetupId);
        });

        [Fact]
        public void LogoutEndsTheSession() => OnPhone(async () =>
        {
            await SignIn();
            Run(((MainPageShell)Shell.Current).ExecuteLogout);
            await Until(() => Phone.CurrentPage is BootPage);
            Assert.False(Phone.Get<IAuthenticationService>().AccessTokenIsValid());
            Assert.IsType<BootPage>(Phone.CurrentPage);
        });
    }
}
