namespace Ralsanex.Olm.Cuif.ApplicationLayer.Reports
{
    using System.IO;
    using System.Net;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Umm.Visitors;

    /// <summary>
    /// Saves the report of the measurement on screen as an MHTML file: the OLM report visitor's blocks and fields,
    /// written as text, in the file's single HTML part.
    /// </summary>
    public class MhtmlReportFactory : IFileFactory
    {
        private readonly string fileName;

        private MhtmlReportFactory(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The factory of a report saved to <paramref name="filePath"/>
        /// </summary>
        public static MhtmlReportFactory Create(string filePath)
        {
            return new MhtmlReportFactory(filePath);
        }

        /// <summary>
        /// Writes the report; false when there is no measurement to report.
        /// </summary>
        public bool SaveFile(IWorkContext workContext, OlmAcquisitionImageFormat olmAcquisitionImageFormat)
        {
            OlmMeasurement measurement = workContext.Services.GetService<MeasureModel>().OLMMeasurement;
            if (measurement == null)
                return false;

            StringWriter text = new StringWriter();
            OLMReportVisitor visitor = new OLMReportVisitor(workContext, string.Empty, Path.GetDirectoryName(Path.GetFullPath(fileName)),
                string.Empty, string.Empty, string.Empty, string.Empty, FastReporter.LinkViewData.LinkViewData.Status.NotSpecified);
            visitor.Reporter = new TextReporter(text, true);
            visitor.Visit(measurement);
            File.WriteAllText(fileName, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"report\"\r\n\r\n--report\r\n"
                + "Content-Type: text/html; charset=utf-8\r\n\r\n<html><body><pre>" + WebUtility.HtmlEncode(text.ToString())
                + "</pre></body></html>\r\n--report--\r\n");
            return true;
        }
    }
}
