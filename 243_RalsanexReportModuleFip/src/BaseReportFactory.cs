namespace Ralsanex.Report.Module.Fip
{
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Xml;
    using System.Xml.Xsl;
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Umm.Visitors;

    /// <summary>
    /// Writes a FIP report page: the report's images beside it (ExternFiles), the measure's report XML made by
    /// FipReportVisitor, and that XML turned into HTML by the single or multi fiber template.
    /// </summary>
    public abstract class BaseReportFactory
    {
        private readonly FipMetadata fipMetaData;
        private readonly MetaData metaData;

        protected BaseReportFactory(FipMetadata fipMetaData, MetaData metaData, string fileName)
        {
            this.fipMetaData = fipMetaData;
            this.metaData = metaData;
            FileName = fileName;
        }

        protected string FileName { get; set; }

        protected string TempFilePath { get; set; }

        protected FipReportExternFiles ExternFiles { get; set; }

        protected void CreateReportInfo(OpticalData fipData)
        {
            bool multiFiber = fipData.GetType() == typeof(CmaxV2MultiMeasures);
            SaveImages(fipData, multiFiber);

            var xml = new StringWriter();
            var reporter = new XmlReporter(xml, false, false, false);
            reporter.Header();
            new FipReportVisitor(fipData, fipMetaData, metaData, Path.GetFileName(metaData.MeasurementFile), ExternFiles) { Reporter = reporter }.Visit();

            var transform = new XslCompiledTransform();
            using (var template = XmlReader.Create(multiFiber ? ReportUtil.ReportMultiFiberAsXsltStream : ReportUtil.ReportSingleFiberAsXsltStream))
            {
                transform.Load(template);
            }

            using (var input = XmlReader.Create(new StringReader(xml.ToString())))
            using (var output = File.Create(TempFilePath))
            {
                transform.Transform(input, null, output);
            }
        }

        private void SaveImages(OpticalData fipData, bool multiFiber)
        {
            Directory.CreateDirectory(ExternFiles.Folder);
            Properties.Resources.DorlerexMediumImage.Save(Path.Combine(ExternFiles.Folder, ExternFiles.HeaderImageFileName), ImageFormat.Bmp);
            Properties.Resources.DorlerexSmallImage.Save(Path.Combine(ExternFiles.Folder, ExternFiles.SignatureImageFileName), ImageFormat.Bmp);
            Properties.Resources.PassIcon.Save(Path.Combine(ExternFiles.Folder, ExternFiles.PassImageFileName), ImageFormat.Png);
            Properties.Resources.FailIcon.Save(Path.Combine(ExternFiles.Folder, ExternFiles.FailImageFileName), ImageFormat.Png);

            List<CmaxV2Measure> measures = fipData.GetAllCmaxV2() ?? new List<CmaxV2Measure>();
            for (int i = 0; i < measures.Count; i++)
            {
                // The ids the visitor names the images by: the multi fiber identifier, else the fiber id.
                string id = multiFiber ? ((CmaxV2MultiMeasures)fipData).MeasuresInfo[i].Identifier : measures[i].FiberInformation.Id;
                if (measures[i].HasCapturedImage())
                {
                    measures[i].CapturedImage.Save(Path.Combine(ExternFiles.Folder, ExternFiles[id].CaptureImageFileName), ImageFormat.Png);
                }

                if (measures[i].HasResultImage())
                {
                    measures[i].ResultImage.Save(Path.Combine(ExternFiles.Folder, ExternFiles[id].ResultImageFileName), ImageFormat.Png);
                }
            }
        }
    }
}
