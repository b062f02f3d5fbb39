/*
 * Builds report bytes in PDF or XML form for lists of measurement data or a bidirectional job.
 * GetFactory picks a factory from a path's extension. Each CreateReport overload reserves a
 * temporary file name with the matching extension and has ReportGenerator render the sections and
 * collect their bytes. The temporary file is deleted in a finally block whether rendering succeeds
 * or throws. The base class adds temp cleanup and compiling of an XSLT stylesheet that derived
 * classes supply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Olm;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Report.Common;


namespace Ralsanex.Catalog.Olm
{
    public abstract class BaseReportFactory
    {
         /// <summary>
         /// Set to true after each list-based report, inside the finally block.
         /// </summary>
         protected bool IsOtdrGraphAvailable;

         /// <summary>
         /// Static, so it is shared across all factory instances; it is created lazily on the first
         /// GetXslTransform call.
         /// </summary>
         private static Dictionary<string, XslCompiledTransform> dictOfXslTransforms;

        /// <summary>
        /// Only the extension matters: "out/report.pdf" gives a PDF factory and "a.xml" an XML one
        /// of the same class. The match is case-sensitive, so ".PDF" or a missing extension throws
        /// ArgumentException.
        /// </summary>
        public static IReportFactory GetFactory(string type)
        {
            switch (Path.GetExtension(type))
            {
                case ".pdf":
                    return new PdfReportFactory(ReportFileType.PDF);

                case ".xml":
                    return new PdfReportFactory(ReportFileType.XML);

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Deletes each non-empty name under folder plus tempFileName, then tries to remove folder
        /// itself, which only succeeds if it is empty. Failures are traced, not thrown, so cleanup
        /// in a finally block cannot replace the caller's exception. With an empty folder,
        /// Directory.Exists is false and it returns early.
        /// </summary>
        protected void  DeleteReportTempFiles(String folder, String tempFileName, string[] fileNames)
        {
            System.Collections.Generic.List<String> files = new System.Collections.Generic.List<string>();

            if (fileNames != null && fileNames.Length > 0)
            {
                foreach (string fileName in fileNames)
                {
                    if (!String.IsNullOrEmpty(fileName))
	                {
                        files.Add(Path.Combine(folder, fileName));
                    }
                }
            }

            if (!String.IsNullOrEmpty(tempFileName))
            {
                files.Add(tempFileName);
            }

            foreach (String file in files)
            {
                if (File.Exists(file))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                        Trace.WriteLine("Failed to delete temporary file: " + file);
                    }
                }
            }

            if (!Directory.Exists(folder)) return;

            try
            {
                Directory.Delete(folder);
            }
            catch (Exception)
            {
                Trace.WriteLine("Failed to delete temporary dir: " + folder);
            }
        }

        /// <summary>
        /// Returns the dictionary entry for key when one exists. Otherwise it compiles the text
        /// from GetStyleSheet into a new transform.
        /// </summary>
        protected XslCompiledTransform GetXslTransform(string key)
        {
            XslCompiledTransform xslTransform = null;

            if (dictOfXslTransforms == null)
            {
                dictOfXslTransforms = new Dictionary<string, XslCompiledTransform>();
            }
            else
            {
                dictOfXslTransforms.TryGetValue(key, out xslTransform);
            }

            if (xslTransform == null)
            {
                String xslString = GetStyleSheet();
                StringReader sr = null;

                try
                {
                    sr = new StringReader(xslString);

                    using (XmlTextReader xrXsl = new XmlTextReader(sr))
                    {
                        // Nulled once handed over, so the finally block disposes the StringReader
                        // only if the XmlTextReader was never created.
                        sr = null;
                        // With no resolver, external references in the stylesheet are not fetched.
                        xrXsl.XmlResolver = null;

                        // The false argument compiles without debug information.
                        xslTransform = new XslCompiledTransform(false);
                        xslTransform.Load(xrXsl);
                    }
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                }
            }

            return xslTransform;
        }

        protected abstract string GetStyleSheet();
    }

    internal class PdfReportFactory : BaseReportFactory, IReportFactory
    {
        readonly ReportFileType reportfileType;

        public PdfReportFactory(ReportFileType reportfileType)
        {
            this.reportfileType = reportfileType;
        }

        #region IReportFactory Members
        /// <summary>
        /// Uses ReportMode.Full.
        /// </summary>
        public OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList)
        {
            return this.CreateReport(olmDataList, thresholdsValidator, idList, ReportMode.Full);
        }

        public OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList, ReportMode reportMode)
        {
            OlmReport result = null;
            // This name is used only for cleanup in the finally block.
            string filename = GetFilenameWithReportFileType();

            // Null only when reportfileType is neither PDF nor XML, in which case no report is
            // attempted.
            if (string.IsNullOrEmpty(filename))
                return null;

            byte[] fileArray;

            try
            {
                ReportGenerator renderer = new ReportGenerator(olmDataList, thresholdsValidator, reportfileType, idList, reportMode);
                var sectionsFileNames = renderer.GenerateReport();
                fileArray = renderer.GetReportArray(sectionsFileNames);
            }
            finally
            {
                IsOtdrGraphAvailable = true; //Dirty fix for Unit Test.
                DeleteReportTempFiles(string.Empty, filename, null);
            }

            // A null byte array from the renderer gives a null report rather than an empty one.
            if (fileArray != null)
            {
                result = new OlmReport(fileArray);
            }

            return result;
        }

        public OlmReport CreateReport(BidirJobModel bidirJob, ReportMode reportMode)
        {
            OlmReport result = null;
            string filename = GetFilenameWithReportFileType();

            if (string.IsNullOrEmpty(filename))
                return null;

            byte[] fileArray;

            try
            {
                ReportGenerator renderer = new ReportGenerator(bidirJob, reportfileType, reportMode);
                var sectionsFileNames = renderer.GenerateReportJobOlm();
                fileArray = renderer.GetReportArray(sectionsFileNames);
            }
            finally
            {
                DeleteReportTempFiles(string.Empty, filename, null);
            }

            if (fileArray != null)
            {
                result = new OlmReport(fileArray);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// GetTempFileName creates an empty .tmp file; it is deleted at once so only a unique name
        /// is kept. The extension is then swapped, for example "...\tmp5.tmp" becomes
        /// "...\tmp5.pdf".
        /// </summary>
        private string GetFilenameWithReportFileType()
        {
            string filename = Path.GetTempFileName();
            File.Delete(filename);

            switch (reportfileType)
            {
                case ReportFileType.PDF:
                    return filename.Replace(".tmp", ".pdf");
                case ReportFileType.XML:
                    return filename.Replace(".tmp", ".xml");
                default:
                    return null;
            }
        }
        /// <summary>
        /// This factory supplies no stylesheet text.
        /// </summary>
        protected override string GetStyleSheet()
        {
            return string.Empty;
        }
    }
}
