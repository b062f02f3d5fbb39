/*
 * Backs the PDF viewer screen. It exposes the path of a generated PDF file as Uri, together with
 * the measurement name, and its export command hands that same file to the platform file sharer.
 */
using System.Windows.Input;
using Easy.MessageHub;
using Xamarin.Forms;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class PdfWebViewerViewModel : ViewModelBase
    {
        private readonly IFileSharer _fileSharer;

        public string Uri
        {
            get => Get<string>();
            private set => Set(value);
        }

        public string MeasurementName
        {
            get => Get<string>();
            private set => Set(value);
        }
        
        public ICommand ExportPdfCommand { get; }

        public PdfWebViewerViewModel(IMessageHub hub, string filepath, string measurementName, IFileSharer fileSharer) : base(hub)
        {
            _fileSharer = fileSharer;
            Uri = filepath;
            MeasurementName = measurementName;

            ExportPdfCommand = new Command(ExportPdf);
        }

        /// <summary>
        /// Shares the file at the current Uri with a fixed message resource. The command runs
        /// synchronously and has no can-execute condition.
        /// </summary>
        private void ExportPdf()
        {
            _fileSharer.ShareLocalFile(Uri, AppResources.MessageExportContent);
        }
    }
}
