/*
 * Drives the test-configuration list screen. Construction starts the manager's asynchronous
 * initialisation, exposed as Initialization. Whenever the manager reports a change of
 * TestConfigsByType, the list is rebuilt as one group per key, with a factory-made item view-model
 * per config. Commands open the manage or edit page depending on device support, forward to the
 * tapped item's own details command, and import configs from a picked file, reporting each outcome
 * in an alert. Dispose unhooks and disposes the manager and the items still listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Interactives.File.FilePicker;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Ppm.TestConfigurations.Services;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class TestConfigurationsViewModel : SessionViewModelBase, IAsyncInitialization
    {
        private readonly INavigator _navigator;
        private readonly ITestConfigManager _testConfigManager;
        private readonly ITestConfigurationViewModelFactory _viewModelFactory;
        private readonly IFilePicker _filePicker;

        #region Properties

        public RangeObservableCollection<Group<TestConfigurationItemViewModel>> TestConfigs { get; }

        public IAsyncCommand NavigateToEditPageCommand { get; }
        public IAsyncCommand NavigateToDetailsCommand { get; }
        public IAsyncCommand ImportTestConfigurationCommand { get; }

        /// <summary>
        /// Holds the task of the manager's Initialize call, stored rather than awaited so the
        /// constructor returns at once and callers can await it or see its failure.
        /// </summary>
        public Task Initialization { get; }


        #endregion






        public TestConfigurationsViewModel(
               ISessionManager sessionManager,
               IMessageHub messageHub,
               INavigator navigator,
               ITestConfigManager testConfigManager,
               ITestConfigurationViewModelFactory viewModelFactory,
               IFilePicker filePicker)
               : base(sessionManager, messageHub)
        {
            _navigator = navigator;
            _testConfigManager = testConfigManager;
            _viewModelFactory = viewModelFactory;
            _filePicker = filePicker;

            TestConfigs = new RangeObservableCollection<Group<TestConfigurationItemViewModel>>();

            NavigateToEditPageCommand = new AsyncCommand(NavigateToEditPage);
            NavigateToDetailsCommand = new AsyncCommand<TestConfigurationItemViewModel>(NavigateToDetails);
            ImportTestConfigurationCommand = new AsyncCommand(PickFileToImport);

            // Attached before Initialize starts, so a list change raised while initialising is not
            // missed.
            _testConfigManager.PropertyChanged += TestConfigManagerOnPropertyChanged;

            Initialization = LoadTestConfigurations();
        }

        private async Task LoadTestConfigurations()
        {
            await _testConfigManager.Initialize();
        }

        private void TestConfigManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the grouped collection matters; any other property change of the manager leaves
            // the list alone.
            if (e.PropertyName != nameof(ITestConfigManager.TestConfigsByType))
            {
                return;
            }

            FillList();
        }

        private void FillList()
        {
            // Each group keeps the manager's key as its first argument, and ToList builds its
            // items at once, so item view-models are not re-created each time the group is
            // enumerated.
            IEnumerable<Group<TestConfigurationItemViewModel>> testConfigsVm = _testConfigManager
                .TestConfigsByType
                .Select(
                    testConfigsGroup => new Group<TestConfigurationItemViewModel>(
                        testConfigsGroup.Key,
                        testConfigsGroup.Select(_viewModelFactory.CreateTestConfigItemViewModel).ToList()));
            // Replaces the whole list in one step rather than diffing; item view-models from the
            // old groups are disposed once they are replaced.
            List<TestConfigurationItemViewModel> oldItems = TestConfigs.SelectMany(group => group).ToList();
            // The old items had to be collected before this call, because afterwards they can no
            // longer be reached through TestConfigs.
            TestConfigs.ClearAndAddRange(testConfigsVm);
            // Disposing only after the swap means the list never shows items that are already
            // disposed.
            oldItems.ForEach(testConfigViewModel => testConfigViewModel.Dispose());
        }

        /// <summary>
        /// False when there is no session; otherwise follows the connected device's flag.
        /// </summary>
        public bool CanManageTestConfigOnDevice => Session?.Device.IsSupportingTestConfigurationManagement ?? false;

        #region Command implementations
        private async Task NavigateToEditPage()
        {
            // Devices supporting management get the manage page, whose view-model needs the
            // connected PPM manager. All others, including the disconnected case, get the edit
            // page.
            if (CanManageTestConfigOnDevice)
            {
                ManageTestConfigurationsViewModel manageTestConfigurationViewModel = _viewModelFactory.CreateManageTestConfigurationsViewModel(_testConfigManager);
                await _navigator.PushPageAsync<ManageTestConfigurationsPage, ManageTestConfigurationsViewModel>(manageTestConfigurationViewModel);
                return;
            }

            EditTestConfigurationsViewModel editTestConfigurationViewModel = _viewModelFactory.CreateEditTestConfigurationsViewModel(_testConfigManager);
            await _navigator.PushPageAsync<EditTestConfigurationsPage, EditTestConfigurationsViewModel>(editTestConfigurationViewModel);
        }

        /// <summary>
        /// A null parameter does nothing; otherwise the item's own details command runs if it can
        /// execute.
        /// </summary>
        private static async Task NavigateToDetails(TestConfigurationItemViewModel? testConfigurationItemViewModel)
        {
            if (testConfigurationItemViewModel != null)
            {
                await testConfigurationItemViewModel.NavigateToDetailsCommand.ExecuteAsyncIfCan(null);
            }
        }

        private async Task PickFileToImport()
        {
            try
            {
                // With Android left unfiltered, the file-name checks below decide what kind of
                // import runs.
                var filePickerFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string?>> {
                    {DevicePlatform.iOS, new[] { FileType.Global.Uti }}, //Apple iOS's UTI, can be either a system defined type or exported type, see "Uniform Type Identifier System Reference" for defined types
                    {DevicePlatform.Android, null }, //MIME type or set to null for all possible options (see https://developer.android.com/guide/topics/media/media-formats)
                });

                var fileResultData = await _filePicker.PickFile(new PickOptions { FileTypes = filePickerFileType });
                // A null result ends the import with no alert.
                if (fileResultData is null)
                {
                    return;
                }

                // Without a name the type cannot be told, so the bytes go to the manager's general
                // TryImportTestConfigs.
                if (fileResultData.FileName == null)
                {
                    var fileBytes = await fileResultData.ReadContent();
                    await TryImportTestConfigurations(fileBytes);
                    return;
                }

                // Culture-sensitive EndsWith is also case-sensitive, so a name whose extension
                // differs only in letter case falls through to the unsupported-format alert.
                if (fileResultData.FileName.EndsWith(FileType.Ppmc.Extension, StringComparison.CurrentCulture))
                {
                    var fileBytes = await fileResultData.ReadContent();
                    await TryImportTestConfigurations(fileBytes, _testConfigManager.ImportPpmTestConfigs);
                    return;
                }

                if (fileResultData.FileName.EndsWith(FileType.Mpcc.Extension, StringComparison.CurrentCulture))
                {
                    var fileBytes = await fileResultData.ReadContent();
                    await TryImportTestConfigurations(fileBytes, _testConfigManager.ImportMpcTestConfigs);
                    return;
                }

                // Reached only when a named file matches neither extension.
                await _navigator.DisplayAlert(AppResources.TitleUnsupportedFileFormat, AppResources.MessageUnsupportedFileFormat, AppResources.OK);
            }
            catch (Exception)
            {
                // Failures while picking or reading end here in the generic alert; import errors
                // are already caught inside TryImportTestConfigurations.
                await _navigator.DisplayAlert(AppResources.TitleImportFailed, AppResources.MessageImportFailed, AppResources.OK);
            }
        }

        /// <summary>
        /// Public entry for bytes of unknown type, also used when the picked file has no name.
        /// </summary>
        public async Task TryImportTestConfigurations(byte[] fileBytes)
        {
            await TryImportTestConfigurations(fileBytes, _testConfigManager.TryImportTestConfigs);
        }

        /// <summary>
        /// Runs the given import and shows exactly one alert: success, an already-existing config,
        /// or any other failure. The specific exception must be caught before the general one.
        /// </summary>
        private async Task TryImportTestConfigurations(byte[] fileBytes, Func<byte[], Task> importFunc)
        {
            try
            {
                await importFunc.Invoke(fileBytes);

                await _navigator.DisplayAlert(AppResources.TitleImportedSuccessfully, AppResources.MessageImportedSuccessfully, AppResources.OK);
            }
            catch (TestConfigurationAlreadyExistsException)
            {
                await _navigator.DisplayAlert(AppResources.ExistingConfigurationWarningTitle, AppResources.ExistingConfigurationWarningMessage, AppResources.OK);
            }
            catch (Exception)
            {
                await _navigator.DisplayAlert(AppResources.TitleImportFailed, AppResources.MessageImportFailed, AppResources.OK);
            }
        }
        #endregion

        /// <summary>
        /// Unsubscribing before disposing the manager keeps a change raised during its disposal
        /// from rebuilding the list. The manager is owned and disposed here.
        /// </summary>
        public override void Dispose()
        {
            _testConfigManager.PropertyChanged -= TestConfigManagerOnPropertyChanged;
            _testConfigManager.Dispose();
            // Item view-models still in the list are disposed here; FillList disposes only the
            // ones it replaces.
            TestConfigs.SelectMany(group => group).ForEach(testConfigViewModel => testConfigViewModel.Dispose());

            base.Dispose();
        }
    }
}
