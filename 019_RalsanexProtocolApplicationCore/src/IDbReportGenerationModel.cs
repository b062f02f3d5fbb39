using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model for generating a report.
    /// </summary>
    public interface IDbReportGenerationModel : IDbObject
    {
        /// <summary>
        /// Gets whether ready to generate a report.
        /// </summary>
        IDbData<bool> GenerateReport { get; }
    }
}
