namespace Ralsanex.Olm.Cuif.ApplicationLayer.Reports
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Umm.Visitors;

    /// <summary>
    /// Saves the report of the measurement on screen as an MHTML file: the OLM report visitor's blocks and fields,
    /// written as text, in the file's HTML part, with the images ReportUtil draws (company, pass and fail icons, the
    /// link view and, when asked, the OTDR graph) shown where the visitor names them and packed as parts of their own.
    /// </summary>
    public class MhtmlReportFactory : IFileFactory
    {
        private const string Boundary = "report";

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

            // The images are drawn into "<page>_files" beside a page in the temporary folder, and removed once packed.
            string tempFile = Path.GetTempFileName();
            string page = Path.ChangeExtension(tempFile, ReportUtil.HtmlFileExtension);
            try
            {
                string cieIcon, linkViewIcon, otdrGraphIcon, pageName, imagesFolder, passIcon, failIcon;
                FastReporter.LinkViewData.LinkViewData.Status status;
                ReportUtil.CreateFileImages(workContext, page, out cieIcon, out linkViewIcon, out otdrGraphIcon, out pageName, out imagesFolder,
                    out passIcon, out failIcon, out status, olmAcquisitionImageFormat);

                StringWriter text = new StringWriter();
                OLMReportVisitor visitor = new OLMReportVisitor(workContext, cieIcon, imagesFolder, linkViewIcon, otdrGraphIcon, passIcon, failIcon, status);
                visitor.Reporter = new TextReporter(text, true);
                visitor.Visit(measurement);

                // A field whose value is one of the drawn images is shown as that image.
                StringBuilder html = new StringBuilder("<html><body><pre>");
                List<string> images = new List<string>();
                foreach (string line in text.ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {
                    string value = line.Substring(line.IndexOf('\t') + 1);
                    if (line.IndexOf('\t') > 0 && value.StartsWith(imagesFolder) && File.Exists(Path.Combine(Path.GetDirectoryName(page), value)))
                    {
                        if (!images.Contains(value))
                            images.Add(value);
                        html.Append(WebUtility.HtmlEncode(line.Substring(0, line.IndexOf('\t') + 1)) + "<img src=\"cid:" + WebUtility.HtmlEncode(value) + "\"/>\r\n");
                    }
                    else
                    {
                        html.Append(WebUtility.HtmlEncode(line) + "\r\n");
                    }
                }
                html.Append("</pre></body></html>");

                StringBuilder mht = new StringBuilder("MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"" + Boundary + "\"; type=\"text/html\"\r\n\r\n");
                mht.Append("--" + Boundary + "\r\nContent-Type: text/html; charset=utf-8\r\n\r\n" + html + "\r\n");
                foreach (string image in images)
                {
                    mht.Append("--" + Boundary + "\r\nContent-Type: image/png\r\nContent-Transfer-Encoding: base64\r\nContent-ID: <" + image + ">\r\n\r\n");
                    mht.Append(System.Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(page), image)), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
                }
                mht.Append("--" + Boundary + "--\r\n");
                File.WriteAllText(fileName, mht.ToString());
            }
            finally
            {
                ReportUtil.DeleteReportFiles(page);
                File.Delete(tempFile);
            }
            return true;
        }
    }
}
