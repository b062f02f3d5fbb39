// Stand-in for DevExpress.XtraReports.UI.XtraReport: a report of bands that creates its document of pages and
// exports it as PDF, HTML, CSV or text.
using System;
using System.IO;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XRControl
    {
        private readonly BandCollection m_bands;
        private readonly PrintingSystem m_printingSystem = new PrintingSystem();
        private readonly ExportOptions m_exportOptions = new ExportOptions();

        public XtraReport()
        {
            m_bands = new BandCollection(this);
        }

        public BandCollection Bands
        {
            get { return m_bands; }
        }

        /// <summary>The designer version the report was saved with.</summary>
        public string Version { get; set; }

        public ExportOptions ExportOptions
        {
            get { return m_exportOptions; }
        }

        public PrintingSystem PrintingSystem
        {
            get { return m_printingSystem; }
        }

        /// <summary>The pages of this report's document.</summary>
        public PageList Pages
        {
            get { return m_printingSystem.Document.Pages; }
        }

        // The stand-in lays the bands out when the report is exported, as XRTable its rows, so a layout request has nothing to redo.
        public void PerformLayout()
        {
        }

        /// <summary>Lays the bands out on pages again, replacing the document's pages and bookmarks.</summary>
        public void CreateDocument()
        {
            DocumentBuilder.Build(this);
        }

        public void ExportToPdf(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                ExportToPdf(stream);
            }
        }

        public void ExportToPdf(Stream stream)
        {
            Export(pages => PdfExporter.Write(pages, stream));
        }

        public void ExportToHtml(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                ExportToHtml(stream);
            }
        }

        public void ExportToHtml(Stream stream)
        {
            Export(pages => HtmlExporter.Write(pages, Name, ExportOptions.Html.ExportMode, stream));
        }

        /// <summary>One line a printed row, cells separated by commas; the stream stays open.</summary>
        public void ExportToCsv(Stream stream)
        {
            Export(pages => RowsExporter.Write(pages, RowsExporter.Csv, stream));
        }

        /// <summary>One line a printed row, cells separated by tabs; the stream stays open.</summary>
        public void ExportToText(Stream stream)
        {
            Export(pages => RowsExporter.Write(pages, RowsExporter.Text, stream));
        }

        /// <summary>Exports the pages created so far; with none, a document created for this export only, so that
        /// the next export prints the report's controls as they are then.</summary>
        private void Export(Action<PageList> write)
        {
            bool ownDocument = Pages.Count == 0;
            if (ownDocument)
            {
                CreateDocument();
            }
            try
            {
                write(Pages);
            }
            finally
            {
                if (ownDocument)
                {
                    m_printingSystem.Document.Clear();
                }
            }
        }
    }
}
