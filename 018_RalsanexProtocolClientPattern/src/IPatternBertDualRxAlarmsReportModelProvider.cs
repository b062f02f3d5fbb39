using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Adds the second receiver's pattern statistics model ID to the pattern BERT alarms provider.
    /// </summary>
    public interface IPatternBertDualRxAlarmsReportModelProvider : IPatternBertAlarmsReportModelProvider
    {
        IModelID PatternStatisticRx2ID { get; }
    }
}
