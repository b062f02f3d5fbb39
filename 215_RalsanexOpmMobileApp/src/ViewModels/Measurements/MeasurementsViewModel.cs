/*
 * Backs the measurement list screens. It loads stored measurements into a keyed observable list,
 * newest first, and keeps that list in step with save and delete messages from the hub. It also
 * drives selection, bulk delete, and JSON or PDF export of the checked items. Loading starts in
 * the constructor and is exposed through Initialization. List changes and the commands' selection
 * reads and changes all go through a one-slot semaphore, and the message handlers move their work
 * onto the main thread before taking it; after each list change the total, passed, failed and
 * other counts are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.Common.Async;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Common.Mobile.Selection;
using Ralsanex.Common.Repositories;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Opm.Conversion;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Ppm.Measurements;
using Xamarin.Essentials;
using Xamarin.Forms;
using Verdict = Ralsanex.Opm.Measurements.Verdict;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MeasurementsViewModel : SessionViewModelBase, IAsyncInitialization
    {
        private readonly IAppMeasurementService _appMeasurementService;
        private readonly IMeasurementViewModelFactory _measurementViewModelFactory;
        private readonly INavigator _navigator;
        private readonly IMeasurementToPdfConverter _measurementToPdfConverter;
        private readonly IFileSharer _fileSharer;
        private readonly IFileManager _fileManager;
        private readonly IMeasurementToJsonConverter _measurementToJsonConverter;
        /// <summary>
        /// Tracks which items of Measurements are checked; its HasItemSelectedChanged event
        /// refreshes HasSelectedMeasurement and the command states.
        /// </summary>
        private readonly SelectionManager<MeasurementItemViewModel> _measurementsSelectionManager;
        private readonly AsyncCommand _deleteCheckedMeasurementsCommand;
        private readonly AsyncCommand _exportCheckedMeasurementsToJsonCommand;
        private readonly SemaphoreSlim _measurementsSemaphore;
        /// <summary>
        /// Set when the edit page is pushed with this same instance; Dispose reads and clears it.
        /// </summary>
        private bool _isInEditPage;
        public ObservableKeyedCollection<Measurement, MeasurementItemViewModel> Measurements { get; }

        public IAsyncCommand NavigateToEditCommand { get; }
        public IAsyncCommand NavigateToDetailsCommand { get; }
        public IAsyncCommand SelectAllCommand { get; }
        public IAsyncCommand DeleteCheckedMeasurementsCommand => _deleteCheckedMeasurementsCommand;
        public IAsyncCommand ExportCheckedMeasurementsToPdfCommand { get; }
        public IAsyncCommand ExportCheckedMeasurementsToJsonCommand => _exportCheckedMeasurementsToJsonCommand;
        public IReadOnlyList<NameAsyncCommand> ExportCommands { get; }

        public Task Initialization { get; }

        public MeasurementsViewModel(ISessionManager sessionManager, Easy.MessageHub.IMessageHub messageHub, IAppMeasurementService appMeasurementService, IMeasurementViewModelFactory measurementViewModelFactory, INavigator navigator, IMeasurementToPdfConverter measurementToPdfConverter, IFileSharer fileSharer, IFileManager fileManager, IMeasurementToJsonConverter measurementToJsonConverter) : base(sessionManager, messageHub)
        {
            _appMeasurementService = appMeasurementService;
            _measurementViewModelFactory = measurementViewModelFactory;
            _measurementToPdfConverter = measurementToPdfConverter;
            _fileSharer = fileSharer;
            _navigator = navigator;
            _fileManager = fileManager;
            _measurementToJsonConverter = measurementToJsonConverter;

            // Items are keyed by their Measurement, so Contains and the indexer take a
            // Measurement. The add path uses this to skip measurements already listed, and the
            // remove path uses it to find the entry to drop.
            Measurements = new ObservableKeyedCollection<Measurement, MeasurementItemViewModel>(viewModel => viewModel.Measurement);
            _measurementsSelectionManager = new SelectionManager<MeasurementItemViewModel>(Measurements);
            _measurementsSelectionManager.HasItemSelectedChanged += MeasurementsSelectionManagerOnHasItemSelectedChanged;

            NavigateToEditCommand = new AsyncCommand(NavigateToEdit);
            SelectAllCommand = new AsyncCommand(SelectAll);
            NavigateToDetailsCommand = new AsyncCommand<MeasurementItemViewModel>(NavigateToDetails);
            // Enabled only while at least one item is checked; re-evaluated whenever the selection
            // manager reports a change.
            _deleteCheckedMeasurementsCommand = new AsyncCommand(DeleteCheckedMeasurements, () => HasSelectedMeasurement);
            ExportCheckedMeasurementsToPdfCommand = new AsyncCommand(ExportCheckedMeasurementsToPdf);
            _exportCheckedMeasurementsToJsonCommand = new AsyncCommand(ExportCheckedMeasurementsToJson);
            // Offered as name/command pairs, JSON first and then PDF.
            ExportCommands = new[]
            {
                new NameAsyncCommand(AppResources.JsonFile, ExportCheckedMeasurementsToJsonCommand),
                new NameAsyncCommand(AppResources.PdfReport, ExportCheckedMeasurementsToPdfCommand),
            };

            // Initial and maximum count of 1, so at most one holder touches the list or the
            // selection at a time.
            _measurementsSemaphore = new SemaphoreSlim(1, 1);

            // Started here but not awaited; callers that need the loaded list await
            // Initialization.
            Initialization = Initialize();
        }

        public bool IsLoadingMeasurements
        {
            get => Get<bool>();
            private set => Set(value);
        }

        public int NbPassedMeasurements
        {
            get => Get<int>();
            private set => Set(value);
        }
        
        public int NbFailedMeasurements
        {
            get => Get<int>();
            private set => Set(value);
        }
        
        public int NbOtherMeasurements
        {
            get => Get<int>();
            private set => Set(value);
        }
        
        public int NbMeasurements
        {
            get => Get<int>();
            private set => Set(value);
        }

        public bool HasSelectedMeasurement => _measurementsSelectionManager.HasItemSelected;

        private async Task Initialize()
        {
            // Posted to the main thread because the flag is bound to the UI, and the constructor
            // that calls this may not run there.
            Device.BeginInvokeOnMainThread(() => IsLoadingMeasurements = true);

            await _measurementsSemaphore.WaitAsync();

            try
            {
                // Subscribing while the semaphore is held means handlers fired during loading wait
                // until the load finishes. Anything the load already added is then filtered out by
                // the Contains check in AddSavedMeasurement, so no item appears twice.
                Subscribe<ItemsSaved<PpmMeasurement>>(AddSavedPpmMeasurement);
                Subscribe<ItemsSaved<MpcMeasurement>>(AddSavedMpcMeasurement);
                Subscribe<ItemsDeleted<PpmMeasurement>>(RemoveDeletedPpmMeasurements);
                Subscribe<ItemsDeleted<MpcMeasurement>>(RemoveDeletedMpcMeasurements);

                await LoadMeasurements();
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() => IsLoadingMeasurements = false);
                _measurementsSemaphore.Release();
            }
        }
        
        private async Task LoadMeasurements()
        {
            IOrderedEnumerable<MeasurementItemViewModel> measurementsViewModels;
            // With an active session, only measurements of the connected device's type are loaded;
            // without one, all are.
            var measurements = Session is not null
                ? await _appMeasurementService.GetAllOfType(Session.Device.Type)
                : await _appMeasurementService.GetAll();

            // Timestamp is the view model's local-time value, so the list starts with the newest
            // measurement.
            measurementsViewModels = measurements
                .Select(_measurementViewModelFactory.CreateMeasurementItemViewModel)
                .OrderByDescending(measurement => measurement.Timestamp);
            
            Measurements.AddRange(measurementsViewModels);

            UpdateMeasurementCounts();
        }

        private void AddSavedPpmMeasurement(ItemsSaved<PpmMeasurement> itemsSaved)
        {
            AddSavedMeasurement(itemsSaved.Items);
        }
        
        private void AddSavedMpcMeasurement(ItemsSaved<MpcMeasurement> itemsSaved)
        {
            AddSavedMeasurement(itemsSaved.Items);
        }
        
        /// <summary>
        /// Shared by the PPM and MPC save handlers. The work is posted to the main thread and runs
        /// later under the semaphore, so this method returns before the list changes.
        /// </summary>
        private void AddSavedMeasurement(IEnumerable<Measurement> itemsSaved)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _measurementsSemaphore.WaitAsync();

                try
                {
                    // Example: if the batch holds measurements from 10:00, 10:05 and an already
                    // listed 09:30, the 09:30 one is dropped. The remaining two are ordered 10:05
                    // then 10:00.
                    var newMeasurements = itemsSaved
                        .Where(measurement => Measurements.Contains(measurement) == false)
                        .OrderByDescending(measurement => measurement.Timestamp)
                        .Select(measurement => _measurementViewModelFactory.CreateMeasurementItemViewModel(measurement))
                        .ToArray();
                    // Inserted as a block at index 0, so the new batch sits above every existing
                    // row.
                    Measurements.InsertRange(newMeasurements, 0);

                    UpdateMeasurementCounts();
                }
                finally
                {
                    _measurementsSemaphore.Release();
                }
            });
        }

        private void RemoveDeletedPpmMeasurements(ItemsDeleted<PpmMeasurement> itemsDeleted)
        {
            RemoveDeletedMeasurements(itemsDeleted.Items, itemsDeleted.All);
        }
        
        private void RemoveDeletedMpcMeasurements(ItemsDeleted<MpcMeasurement> itemsDeleted)
        {
            RemoveDeletedMeasurements(itemsDeleted.Items, itemsDeleted.All);
        }

        private void RemoveDeletedMeasurements(IEnumerable<Measurement> itemsDeleted, bool deleteAll)
        {
            // The All flag clears the whole list and ignores the individual items.
            if (deleteAll)
            {
                RemoveDeletedMeasurementsFromMeasurementList(measurements =>
                {
                    // The selection manager is notified before the items vanish from the
                    // collection it watches.
                    _measurementsSelectionManager.BeforeClearItems();
                    measurements.Clear();
                });
            }
            else
            {
                // Looked up by key under the semaphore on the main thread; deleted measurements not
                // in the list are skipped.
                RemoveDeletedMeasurementsFromMeasurementList(measurements => measurements.RemoveRange(itemsDeleted
                    .Where(measurement => measurements.Contains(measurement))
                    .Select(measurement => measurements[measurement])
                    .ToArray()));
            }
        }

        /// <summary>
        /// Runs the given removal and the count update on the main thread under the semaphore, like
        /// the add path; the caller returns before either happens.
        /// </summary>
        private void RemoveDeletedMeasurementsFromMeasurementList(Action<ObservableKeyedCollection<Measurement, MeasurementItemViewModel>> deleteAction)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _measurementsSemaphore.WaitAsync();

                try
                {
                    deleteAction(Measurements);
                    UpdateMeasurementCounts();
                }
                finally
                {
                    _measurementsSemaphore.Release();
                }
            });
        }

        private void MeasurementsSelectionManagerOnHasItemSelectedChanged(object sender, EventArgs e)
        {
            // HasSelectedMeasurement is computed, so its change has to be raised by hand here.
            OnPropertyChanged(nameof(HasSelectedMeasurement));
            _deleteCheckedMeasurementsCommand.ChangeCanExecute();
            _exportCheckedMeasurementsToJsonCommand.ChangeCanExecute();
        }

        private void UpdateMeasurementCounts()
        {
            NbMeasurements = Measurements.Count;
            // Counts are recomputed in full on every list change rather than adjusted.
            NbPassedMeasurements = Measurements.Count(measurement => measurement.Status == Verdict.Pass);
            NbFailedMeasurements = Measurements.Count(measurement => measurement.Status == Verdict.Fail);
            // Everything neither Pass nor Fail: e.g. 10 total, 6 passed, 3 failed gives 1 other.
            NbOtherMeasurements = NbMeasurements - (NbPassedMeasurements + NbFailedMeasurements);
        }

        private async Task NavigateToEdit()
        {
            // Clears any earlier checks so the edit page opens with nothing selected.
            await DeselectAll();
            
            // Set before the push so a Dispose triggered while the edit page is open sees it.
            _isInEditPage = true;
            await _navigator.PushPageAsync<EditMeasurementsPage, MeasurementsViewModel>(this);
        }

        /// <summary>
        /// Hands off to the item's own details command. A null item, and an item whose command
        /// cannot execute, are both ignored.
        /// </summary>
        private static async Task NavigateToDetails(MeasurementItemViewModel measurementItemViewModel)
        {
            if (measurementItemViewModel is not null)
                await measurementItemViewModel.NavigateToDetailsCommand.ExecuteAsyncIfCan();
        }

        private async Task DeselectAll()
        {
            await _measurementsSemaphore.WaitAsync();
            
            _measurementsSelectionManager.DeselectAll();
            
            _measurementsSemaphore.Release();
        }

        private async Task SelectAll()
        {
            await _measurementsSemaphore.WaitAsync();
            
            _measurementsSelectionManager.SelectAll();
            
            _measurementsSemaphore.Release();
        }

        /// <summary>
        /// Copies the checked measurements into an array while holding the semaphore. Callers then
        /// work on this snapshot, and later list changes do not affect it.
        /// </summary>
        private async Task<IReadOnlyCollection<Measurement>> GetSelectedMeasurements()
        {
            await _measurementsSemaphore.WaitAsync();

            var measurementsToExport = _measurementsSelectionManager.SelectedItems
                .Select(checkedMeasurement => checkedMeasurement.Measurement)
                .ToArray();
            
            _measurementsSemaphore.Release();

            return measurementsToExport;
        }

        private async Task DeleteCheckedMeasurements()
        {
            await _navigator.PushLoadingPopupAsync();

            try
            {
                // Deletes all checked measurements concurrently and waits for all of them. This
                // method does not touch Measurements; only the ItemsDeleted handlers remove
                // entries from it.
                await Task.WhenAll((await GetSelectedMeasurements()).Select(_appMeasurementService.Delete));
            }
            finally
            {
                await _navigator.PopLoadingPopupAsync();
            }
        }

        private async Task ExportCheckedMeasurementsToJson()
        {
            await _navigator.PushLoadingPopupAsync();

            // SelectMany allows one measurement to yield several JSON files.
            var jsonFiles = (await GetSelectedMeasurements())
                .SelectMany(measurement => _measurementToJsonConverter.Convert(measurement))
                .ToList();

            // The Select is deferred, so the temporary files are written whenever this sequence is
            // enumerated, not at this line.
            var filePaths = jsonFiles.Select(jsonFile => _fileManager.CreateTemporaryFile(jsonFile.Name, jsonFile.Content));

            // The popup is closed before sharing so the share sheet is not hidden behind it.
            await _navigator.PopLoadingPopupAsync();
            _fileSharer.ShareLocalFiles(filePaths, AppResources.MessageExportContent);
        }
        
        private async Task ExportCheckedMeasurementsToPdf()
        {
            // Builds a PDF module model for each measurement and converts each one. The
            // conversions run concurrently, and the result holds one string per measurement in
            // input order.
            Task<string[]> Convert(IEnumerable<Measurement> measurements) => Task.WhenAll(measurements
                .Select(_measurementViewModelFactory.CreateMeasurementModulePdf)
                .Select(_measurementToPdfConverter.Convert));
            
            await _navigator.PushLoadingPopupAsync();

            string[] filePaths;
            try
            {
                var measurementsToExport = await GetSelectedMeasurements();
                // Runs the conversion on a background thread so the UI thread stays free while the
                // loading popup shows.
                filePaths = await Task.Run(() => Convert(measurementsToExport));
            }
            finally
            {
                await _navigator.PopLoadingPopupAsync();
            }
            // Reached only when the conversion succeeded. If it throws, the finally still closes
            // the popup, but nothing is shared.
            _fileSharer.ShareLocalFiles(filePaths, AppResources.MessageExportContent);
        }

        /// <summary>
        /// While the edit-page flag is set, one call only clears the flag and leaves the base
        /// undisposed. The next call disposes for real.
        /// </summary>
        public override void Dispose()
        {
            if (_isInEditPage)
                _isInEditPage = false;
            else
            {
                base.Dispose();
            }
        }
    }
}
