using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Extends the BERT results report model IDs with the pattern statistics ID for the second
    /// receiver.
    /// </summary>
    public interface IDualRxBertResultsReportModelProvider: IBertResultsReportModelProvider
    {
        IModelID PatternStatisticRx2ID { get; }
    }
}
