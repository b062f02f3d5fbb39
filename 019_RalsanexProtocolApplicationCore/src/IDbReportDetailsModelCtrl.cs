using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the used part class in charge to handle the report details.
    /// </summary>
    public interface IDbReportDetailsModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets whether TF Logger should be included in Report
        /// </summary>
        bool LoggerInReport { set; }

        /// <summary>
        /// Sets the report header
        /// </summary>
        string ReportHeader { set; }

        /// <summary>
        /// Sets the report title
        /// </summary>
        string ReportTitle { set; }

        /// <summary>
        /// Sets the report date
        /// </summary>
        long ReportDate { set; }
    }
}
