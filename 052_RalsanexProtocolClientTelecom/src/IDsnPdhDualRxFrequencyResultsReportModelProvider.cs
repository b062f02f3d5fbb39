/*
 * Exposes the model IDs of the first and second receivers' frequency models for the dual-receiver
 * frequency report.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDualRxFrequencyResultsReportModelProvider : IModelProvider
    {
        IModelID FrequencyRxID { get; }
        IModelID FrequencyRx2ID { get; }
    }
}
