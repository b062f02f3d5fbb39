/*
 * Builds the app's startup sequence from a DryIoc container. The constructor first hooks global
 * error handlers and modal-close cleanup, then runs the private-store migration and sets the root
 * page inside a disposable navigation page. It then starts two async steps without waiting for
 * them: an Android-only setting write and a check that may push a permissions disclosure modal.
 * OnStart starts App Center analytics and crash reporting and empties the temporary folder.
 * ImportTestConfigurations shows a fresh test configurations page before passing file bytes to its
 * view model.
 */
using System;
using System.Threading.Tasks;
using DryIoc;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Common.Mobile.Views.Pages;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.MobileApp.AppTools;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Migrations;
using Ralsanex.Opm.MobileApp.Models.Settings;
using Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations;
using Ralsanex.Opm.MobileApp.Views;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp
{
    public partial class App : Application
    {
        #region Fields

        /// <summary>
        /// Container passed to the constructor. Every service and page this class uses is resolved
        /// from it, so it must already hold their registrations.
        /// </summary>
        private readonly IContainer _container;

        #endregion


        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="App"/> et sélectionne la page de démarrage.
        /// </summary>
        public App(IContainer container)
        {
            _container = container;
            InitializeComponent();
            RegisterToGlobalError();
            // Subscribed before any modal can appear, including the disclosure page pushed at the
            // end of the constructor, so that modal also gets cleaned up when it closes.
            RegisterToModalPopped();

            // Runs before any page or setting is resolved below.
            UsePrivateStoreMigration.Migrate(_container);

            SetStartupPage<RootPage>();
            // Both calls return at their first await, so the constructor finishes while the
            // setting save and the disclosure check are still running.
            SetAutomaticJsonSettingAsync();

            ShowPermissionsDisclosure();
        }

        #endregion


        #region Methods

        private async void SetAutomaticJsonSettingAsync()
        {
            // On Android, each launch overwrites the automatic JSON setting with false. Other
            // platforms leave the stored value untouched.
            if (Device.RuntimePlatform == Device.Android)
            {
                var plop = _container.Resolve<IAppSettingRepository>();
                var jsonSetting = plop.IsAutomaticJsonEnabledId;

                var automaticJsonSetting = new Ralsanex.Opm.AppSettings.AppSetting<bool>
                {
                    Id = jsonSetting,
                    Value = false
                };

                await plop.Save(automaticJsonSetting);
            }
        }

        private async void ShowPermissionsDisclosure()
        {
            try
            {
                var appSettingsService = _container.Resolve<IAppSettingsService>();
                var navigator = _container.Resolve<INavigator>();

                // The disclosure modal is pushed only while the settings service reports that
                // permissions have not yet been disclosed.
                if (!await appSettingsService.ArePermissionsDisclosed())
                {
                    await navigator.PushModalPageAsync<PermissionDisclosurePage>();
                }
            }
            catch (Exception)
            {
                throw;
            }
           
        }

        /// <summary>
        /// Méthode exécutée au démarrage de l'application.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            AppCenter.Start("ios={your-ios-app-secret};android={your-android-app-secret}",
              typeof(Analytics), typeof(Crashes));

            // Runs on every start, so temporary files never outlive a launch.
            _container.Resolve<IFileManager>().ClearTemporaryFolder();

            
        }

        private void RegisterToGlobalError()
        {
            AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += OnTaskSchedulerUnobservedTaskException;

            _container.Resolve<Easy.MessageHub.IMessageHub>().RegisterGlobalErrorHandler(OnMessageHubError);
        }

        private void RegisterToModalPopped()
        {
            // Runs whenever any modal closes. Its view model is disposed if possible and then
            // detached.
            ModalPopped += (sender, e) =>
            {
                var page = e.Modal;

                // When a modal is a page container such as a navigation page, cleanup targets the
                // page it shows, not the wrapper.
                if (page is IPageContainer<Page> container)
                    page = container.CurrentPage;

                if (page.BindingContext is IDisposable disposable)
                    disposable.Dispose();

                // Cleared even when the view model is not disposable, so the page no longer holds
                // a reference to it.
                page.BindingContext = null;
            };
        }

        private void SetStartupPage<T>() where T : Page
        {
            Page page = _container.Resolve<T>();

            // The root page is wrapped so that later page pushes have a navigation stack to go
            // onto.
            MainPage = new DisposableNavigationPage(page);
        }

        private static void OnTaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
        }

        private static void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
        }

        private static void OnMessageHubError(Guid token, Exception exception)
        {
        }


        public async Task ImportTestConfigurations(byte[] fileContent)
        {
            var navigator = _container.Resolve<INavigator>();
            var factory = _container.Resolve<ITestConfigurationViewModelFactory>();

            var viewModel = factory.CreateTestConfigurationsViewModel();

            // The stack is cleared first so that the test configurations page sits directly above
            // the root. The import starts only after that page is pushed with this same view model
            // bound to it.
            await navigator.PopAllPagesAsync();
            await navigator.PushPageAsync<TestConfigurationsPage, TestConfigurationsViewModel>(viewModel);
            
            await viewModel.TryImportTestConfigurations(fileContent);
        }

        #endregion
    }
}
