namespace Ralsanex.Report.Module.Fip
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The image files of a report, in the folder "&lt;report name&gt;_files" beside it: the header, signature, pass and
    /// fail images, and the captured and result images of each measure (by its fiber id or identifier). The names are
    /// in lower case, as ReportUtil lowers the image paths it reads back for an MHTML report.
    /// </summary>
    public class FipReportExternFiles
    {
        private readonly Dictionary<string, FipReportMeasureFiles> measures = new Dictionary<string, FipReportMeasureFiles>();

        public FipReportExternFiles(string reportFilePath)
        {
            Folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(reportFilePath)), Path.GetFileNameWithoutExtension(reportFilePath).ToLowerInvariant() + ReportUtil.ReportFilesFolderSuffix);
        }

        public string Folder { get; private set; }

        public string RelativeFolder
        {
            get { return Path.GetFileName(Folder); }
        }

        public string HeaderImageFileName { get { return "header.bmp"; } }

        public string SignatureImageFileName { get { return "signature.bmp"; } }

        public string PassImageFileName { get { return "pass.png"; } }

        public string FailImageFileName { get { return "fail.png"; } }

        public FipReportMeasureFiles this[string measureId]
        {
            get
            {
                FipReportMeasureFiles files;
                if (!measures.TryGetValue(measureId, out files))
                {
                    files = new FipReportMeasureFiles(measures.Count);
                    measures.Add(measureId, files);
                }

                return files;
            }
        }

        /// <summary>
        /// Deletes the image folder and the report file given (the temporary page of an MHTML report).
        /// </summary>
        public void CleanUpFiles(string reportFilePath)
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }

            if (File.Exists(reportFilePath))
            {
                File.Delete(reportFilePath);
            }
        }
    }

    public class FipReportMeasureFiles
    {
        public FipReportMeasureFiles(int index)
        {
            CaptureImageFileName = "capture" + index + ".png";
            ResultImageFileName = "result" + index + ".png";
        }

        public string CaptureImageFileName { get; private set; }

        public string ResultImageFileName { get; private set; }
    }
}
