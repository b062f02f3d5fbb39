/*
 * Builds a report as HTML at a path derived from a system temp file, then has ReportUtil pack that
 * page and its images into the .mht at FileName. The finally block removes the extern files and
 * the .tmp file, whether saving succeeded or failed.
 */
namespace Ralsanex.Report.Module.Fip
{
    using Ralsanex.Report.Module.Common.Metadata;
    using System;
    using System.Diagnostics;
    using System.IO;
    
    public class MhtmlReportFactory
       : BaseReportFactory
    {
        public MhtmlReportFactory(FipMetadata fipMetaData, MetaData metaData, string fileName)
            : base(fipMetaData, metaData, fileName)
        {
        }

        public void SaveFile(Ralsanex.Kernos.Optical.OpticalData opticalData)
        {
            string systemTempFile = Path.GetTempFileName();
            // For example, tmpA1.tmp becomes tmpA1.mht in the same folder.
            TempFilePath = systemTempFile.Replace(ReportUtil.TempFileExtension, ReportUtil.MhtmlFileExtension);
            ExternFiles = new FipReportExternFiles(TempFilePath);
            FileName = Path.ChangeExtension(FileName, ReportUtil.MhtmlFileExtension);
            try
            {
                CreateReportInfo(opticalData);
                ReportUtil.SaveWebPageToMhtFile(TempFilePath, FileName);
            }
            catch
            {
                Trace.WriteLine(("Failed to save file: " + FileName));
                throw;
            }
            finally
            {
                ExternFiles.CleanUpFiles(TempFilePath);
                File.Delete(systemTempFile);
            }
        }

        /// <summary>
        /// Holds the .mht destination only once SaveFile has changed the extension.
        /// </summary>
        public string Filename
        {
            get
            {
                return FileName;
            }
        }
    }
}
