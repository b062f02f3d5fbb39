using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model containing the details about the report.
    /// </summary>
    public interface IDbReportDetailsModel : IDbObject
    {
        /// <summary>
        /// Get the report header.
        /// </summary>
        IDbData<string> ReportHeader { get; }

        /// <summary>
        /// Get the report title.
        /// </summary>
        IDbData<string> ReportTitle { get; }

        /// <summary>
        /// Get the report date time.
        /// </summary>
        IDbData<long> ReportDateTimeInUTCSeconds { get; }

        /// <summary>
        /// Gets whether TF Logger is included in report.
        /// </summary>
        IDbData<bool> LoggerInReport { get; }
    }
}
