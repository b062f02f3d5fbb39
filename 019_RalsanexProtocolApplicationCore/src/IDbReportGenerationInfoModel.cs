using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model for generating a report.
    /// </summary>
    public interface IDbReportGenerationInfoModel : IDbObject
    {
        /// <summary>
        /// Gets the report file name.
        /// </summary>
        IDbData<string> FileName { get; }

        /// <summary>
        /// Gets the report full file name.
        /// </summary>
        IDbData<string> FullFileName { get; }

        /// <summary>
        /// Gets the report file format.
        /// </summary>
        IDbDataValidList<ReportFileFormat> FileFormat { get; }

        /// <summary>
        /// Gets the report view setting.
        /// </summary>
        IDbData<bool> ViewReport { get; }

        /// <summary>
        /// Gets the report prompt setting.
        /// </summary>
        IDbData<bool> ReportPrompt { get; }

        /// <summary>
        /// Gets the logo available status.
        /// </summary>
        IDbData<bool> LogoEnable { get; }

        /// <summary>
        /// Gets the report Combined Logo file path.
        /// </summary>
        IDbData<string> ReportLogoPath { get; }

        /// <summary>
        /// Gets the list of available logos.
        /// </summary>
        IDbDataValidList<string> AvailableLogos { get; }
    }
}
