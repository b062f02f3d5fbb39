using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model containing the informations about the report job.
    /// </summary>
    public interface IDbReportJobInformationModel : IDbObject
    {
        /// <summary>
        /// Gets the job id.
        /// </summary>
        IDbData<string> JobId { get; }

        /// <summary>
        /// Gets the circuit id.
        /// </summary>
        IDbData<string> CircuitId { get; }

        /// <summary>
        /// Gets the contractor name.
        /// </summary>
        IDbData<string> ContractorName { get; }

        /// <summary>
        /// Gets the customer name.
        /// </summary>
        IDbData<string> CustomerName { get; }

        /// <summary>
        /// Gets the operator name.
        /// </summary>
        IDbData<string> OperatorName { get; }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        IDbData<string> Comment { get; }
    }
}
