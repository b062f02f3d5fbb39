/*
 * Drives the details page of one measurement. It shows a one-line summary of the name and
 * identifiers, the channel results grouped by the factory, and commands to edit identification,
 * export JSON or PDF, view the PDF and delete. The summary is rebuilt whenever the measurement's
 * name or one of its identification fields raises a change, so edits made elsewhere on the same
 * Measurement instance appear here. PDF export and viewing share one generation path that wraps
 * the converter in a loading popup. Measurement and the base Delete come from
 * MeasurementViewModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements.Summary;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class MeasurementDetailsViewModel : MeasurementViewModel
    {
        private readonly IMeasurementViewModelFactory _measurementViewModelFactory;
        private readonly INavigator _navigator;
        private readonly IMeasurementToPdfConverter _measurementToPdfConverter;
        private readonly IMeasurementToJsonConverter _measurementToJsonConverter;
        private readonly IFileSharer _fileSharer;
        private readonly IFileManager _fileManager;

        #region Properties

        /// <summary>
        /// Comma-separated list of the non-empty summary values. For example, name "Run 1", job
        /// "J7", an empty operator and null for the rest give "Run 1, J7".
        /// </summary>
        public string MeasurementDetails
        {
            get => Get<string>();
            private set => Set(value);
        }

        /// <summary>
        /// Built once in the constructor; later changes to the measurement's results do not rebuild
        /// these groups.
        /// </summary>
        public IReadOnlyCollection<Group<ChannelResultViewModel>> ChannelGroups { get; }

        #endregion

        #region Commands

        public IAsyncCommand NavigateToIdentificationCommand { get; }
        public IAsyncCommand ExportJsonCommand { get; }
        public IAsyncCommand ExportPdfCommand { get; }
        public IAsyncCommand ViewPdfCommand { get; }
        /// <summary>
        /// Pairs a label with the same command instances exposed above, JSON first and PDF second,
        /// so both entry points run the same export.
        /// </summary>
        public IReadOnlyList<NameAsyncCommand> ExportCommands { get; }

        #endregion

        public MeasurementDetailsViewModel(
            IMessageHub hub,
            Measurement measurement,
            IAppMeasurementService appMeasurementService,
            INavigator navigator,
            IMeasurementViewModelFactory measurementViewModelFactory, 
            IMeasurementToPdfConverter measurementToPdfConverter,
            IMeasurementToJsonConverter measurementToJsonConverter,
            IFileSharer fileSharer,
            IFileManager fileManager) : base(hub, measurement, appMeasurementService)
        {
            _measurementViewModelFactory = measurementViewModelFactory;
            _navigator = navigator;
            _measurementToPdfConverter = measurementToPdfConverter;
            _measurementToJsonConverter = measurementToJsonConverter;
            _fileSharer = fileSharer;
            _fileManager = fileManager;
            
            NavigateToIdentificationCommand = new AsyncCommand(NavigateToIdentification);
            ExportJsonCommand = new AsyncCommand(ExportJson);
            ExportPdfCommand = new AsyncCommand(ExportPdf);
            ExportCommands = new[] {
                new NameAsyncCommand(AppResources.JsonFile, ExportJsonCommand),
                new NameAsyncCommand(AppResources.PdfReport, ExportPdfCommand)
            };
            ViewPdfCommand = new AsyncCommand(ViewPdf);

            // Measurement is the base class property, and the base constructor has already run
            // before this body.
            ChannelGroups = measurementViewModelFactory.CreateChannelGroups(Measurement);

            // The handlers only react to later changes, so the first summary text is built
            // directly below.
            Measurement.PropertyChanged += OnMeasurementPropertyChanged;
            Measurement.Identification.PropertyChanged += OnMeasurementIdentificationPropertyChanged;
            BuildMeasurementDetails();

        }

        /// <summary>
        /// Among the measurement's own properties, only Name affects the summary.
        /// </summary>
        private void OnMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(Measurement.Name))
                BuildMeasurementDetails();
        }

        /// <summary>
        /// Rebuilds for each of the eight fields shown in the summary and ignores other property
        /// names.
        /// </summary>
        private void OnMeasurementIdentificationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Identification.Job) ||
                e.PropertyName == nameof(Identification.Operator) ||
                e.PropertyName == nameof(Identification.Customer) ||
                e.PropertyName == nameof(Identification.Company) ||
                e.PropertyName == nameof(Identification.Location) ||
                e.PropertyName == nameof(Identification.Fiber) ||
                e.PropertyName == nameof(Identification.Connector) ||
                e.PropertyName == nameof(Identification.Comments))
                BuildMeasurementDetails();
        }

        /// <summary>
        /// The summary order is fixed: name, then job, operator, customer, company, location,
        /// fiber, connector and comments. If every value is empty, the result is an empty string.
        /// </summary>
        private void BuildMeasurementDetails()
        {
            var details = new List<string>();

            AddToListIfNotNullOrEmpty(details, Measurement.Name);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Job);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Operator);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Customer);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Company);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Location);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Fiber);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Connector);
            AddToListIfNotNullOrEmpty(details, Measurement.Identification.Comments);

            MeasurementDetails = string.Join(", ", details);
        }

        private static void AddToListIfNotNullOrEmpty(ICollection<string> details, string detail)
        {
            // Null and empty values are skipped, but a value made only of spaces is kept.
            if(!string.IsNullOrEmpty(detail))
                details.Add(detail);
        }

        private async Task NavigateToIdentification()
        {
            var identificationViewModel = _measurementViewModelFactory.CreateIdentificationViewModel(Measurement);
            await _navigator.PushPageAsync<IdentificationPage, IdentificationViewModel>(identificationViewModel);
        }

        
        /// <summary>
        /// The converter can yield several files. Select is deferred, so each temporary file is
        /// created only as the sharer enumerates the sequence.
        /// </summary>
        private Task ExportJson()
        {
            var files = _measurementToJsonConverter.Convert(Measurement)
                .Select(jsonFile => _fileManager.CreateTemporaryFile(jsonFile.Name, jsonFile.Content));

            _fileSharer.ShareLocalFiles(files, AppResources.MessageExportContent);
            
            // The work above is synchronous, so a completed task is enough to satisfy
            // AsyncCommand.
            return Task.CompletedTask;
        }
        
        private async Task ExportPdf()
        {
            // ViewPdf uses the same helper to produce the path, so both show the loading popup
            // during generation.
            var file = await BuildPdfFromMeasurement();
            _fileSharer.ShareLocalFile(file, AppResources.MessageExportContent);
        }

        private async Task ViewPdf()
        {
            var file = await BuildPdfFromMeasurement();
            // The new PDF path and the measurement name are passed to the viewer's view model.
            var pdfWebViewerViewModel = _measurementViewModelFactory.CreatePdfWebViewerViewModel(file, Measurement.Name);
            await _navigator.PushPageAsync<PdfWebViewerPage, PdfWebViewerViewModel>(pdfWebViewerViewModel);
        }

        /// <summary>
        /// The loading popup surrounds only PDF generation; it is popped even if conversion throws.
        /// </summary>
        private async Task<string> BuildPdfFromMeasurement()
        {
            await _navigator.PushLoadingPopupAsync();

            try
            {
                // The factory builds the PDF model for the measurement's module, and callers use
                // the converter's string result as a local file path.
                var measurementModulePdf = _measurementViewModelFactory.CreateMeasurementModulePdf(Measurement);
                return await _measurementToPdfConverter.Convert(measurementModulePdf);
            }
            finally
            {
                await _navigator.PopLoadingPopupAsync();
            }
        }

        protected override async Task Delete()
        {
            // The base deletion is awaited first; if it throws, the page is not popped.
            await base.Delete();
            await _navigator.PopPageAsync();
        }
    }
}
