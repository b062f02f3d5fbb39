/*
 * Base for screens where the user picks test configurations and then selects all, deletes or
 * shares them. Subclasses supply the selection through GetSelectedTestConfigs. Every command here
 * reads that selection again on each call, so delete and share act on whatever is selected at that
 * moment. Subclasses must call OnItemSelectionChanged whenever the selection changes, or the bound
 * controls keep stale enabled states for delete and share.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Mobile.Commands;
    using Common.Mobile.Interactives.File.FileSharer;
    using Ralsanex.Opm.Devices.Connection;
    using Easy.MessageHub;
    using Models.TestConfigurations;
    using Ppm.TestConfigurations.Conversion;
    using Resources;
    using Xamarin.Forms;

    public abstract class EditTestConfigurationsViewModelBase : SessionViewModelBase
    {
        readonly IFileSharer _fileSharer;
        readonly IPpmTestConfigConverter _testConfigConverter;
        readonly AsyncCommand _deleteCheckedConfigsCommand;
        readonly Command _shareSelectedConfigsCommand;

        protected EditTestConfigurationsViewModelBase(
            ISessionManager manager,
            IMessageHub hub,
            IFileSharer fileSharer,
            IPpmTestConfigConverter testConfigConverter)
            : base(manager, hub)
        {
            _fileSharer = fileSharer;
            _testConfigConverter = testConfigConverter;
            // Select-all gets no can-execute check, so it stays enabled even when there is nothing
            // to select.
            SelectAllConfigCommand = new Command(SelectAllTestConfigs);
            _deleteCheckedConfigsCommand = new AsyncCommand(DeleteSelectedTestConfigs, CanDeleteSelectedTestConfigs);
            _shareSelectedConfigsCommand = new Command(ShareSelectedTestConfigs, CanShareSelectedTestConfigs);
        }

        public ICommand SelectAllConfigCommand { get; }

        public IAsyncCommand DeleteCheckedConfigsCommand => _deleteCheckedConfigsCommand;

        public ICommand ShareSelectedConfigsCommand => _shareSelectedConfigsCommand;

        protected abstract void SelectAllTestConfigs();

        protected abstract IEnumerable<IDeviceTestConfig> GetSelectedTestConfigs();

        async Task DeleteSelectedTestConfigs()
        {
            // ToList snapshots the selection before any Delete starts. Task.WhenAll then
            // enumerates the lazy Select, which starts every delete, and completes once all of
            // them have finished.
            var taskList = GetSelectedTestConfigs()
                .ToList()
                .Select(checkedTestConfig => checkedTestConfig.Delete());

            await Task.WhenAll(taskList);
        }

        bool CanDeleteSelectedTestConfigs()
        {
            var checkedTestConfigs = GetSelectedTestConfigs().ToList();
            // An empty selection disables delete, and so does any selected config that is still
            // applied on the device.
            return checkedTestConfigs.Any() && checkedTestConfigs.All(deviceTestConfig => !deviceTestConfig.IsAppliedOnDevice);
        }

        void ShareSelectedTestConfigs()
        {
            var checkedTestConfigs = GetSelectedTestConfigs();
            // With nothing selected the method does nothing. Otherwise all selected configs are
            // converted into one byte array and handed to the sharer as a single file.
            if (checkedTestConfigs.Any())
            {
                var dataToShare = _testConfigConverter.ConvertToByteArray(checkedTestConfigs
                    .Cast<IPpmDeviceTestConfig>()
                    .Select(deviceTestConfig => deviceTestConfig.PpmTestConfig.CreateDataModel()));

                _fileSharer.ShareFile(AppResources.DefaultBatchUploadFileName, dataToShare, AppResources.MessageExportContent);
            }
        }

        bool CanShareSelectedTestConfigs()
        {
            var checkedTestConfigs = GetSelectedTestConfigs().ToList();
            // Needs at least one selection, and every selected config must report the fixed
            // device-type string; an empty selection returns false.
            return checkedTestConfigs.Any()
                && checkedTestConfigs.All(deviceTestConfig => deviceTestConfig.TestConfig.DeviceType == "PPM-350D");
        }

        protected void OnItemSelectionChanged()
        {
            // Re-queries both can-execute checks so that bound controls reflect the new selection.
            _deleteCheckedConfigsCommand.ChangeCanExecute();
            _shareSelectedConfigsCommand.ChangeCanExecute();
        }
    }
}
