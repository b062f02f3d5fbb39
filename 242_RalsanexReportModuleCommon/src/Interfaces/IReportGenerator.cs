/*
 * Contract for adjusting report metadata and turning an XSL-FO stream plus images into PDF bytes.
 */
using System.IO;
using Ralsanex.Report.Module.Common.Images;
using Ralsanex.Report.Module.Common.Metadata;

namespace Ralsanex.Report.Module.Common.Interfaces
{
    public interface IReportGenerator
    {
        void AdjustMetadata(MetaData metadata);
        byte[] GeneratePdf(Stream xslFoStream, ReportImages images);
    }
}
