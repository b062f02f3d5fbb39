using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the used part that provides the methods for generating a report.
    /// </summary>
    public interface IDbReportGenerationModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Generates the report.
        /// </summary>
        void GenerateReport();
    }
}
