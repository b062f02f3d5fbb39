using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the part used to handle the informations about the report job.
    /// </summary>
    public interface IDbReportJobInformationModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets the job id.
        /// </summary>
        string JobId { set; }

        /// <summary>
        /// Sets the circuit id.
        /// </summary>
        string CircuitId { set; }

        /// <summary>
        /// Sets the contractor name.
        /// </summary>
        string ContractorName { set; }

        /// <summary>
        /// Sets the customer name.
        /// </summary>
        string CustomerName { set; }

        /// <summary>
        /// Sets the operator name.
        /// </summary>
        string OperatorName { set; }

        /// <summary>
        /// Sets the comment.
        /// </summary>
        string Comment { set; }

        /// <summary>
        /// Restores to its default values.
        /// </summary>
        void RestoreToDefault();
    }
}
