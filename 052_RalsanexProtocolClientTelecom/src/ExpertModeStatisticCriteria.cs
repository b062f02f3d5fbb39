namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller DualRxBertSummaryPresenter, which reads the expert mode statistic's
    // global verdict through it. The values are those 018's BERT results presenters read from the same verdict:
    // 0 no verdict (pass/fail disabled), 1 passed, 2 failed.
    internal static class ExpertModeStatisticCriteria
    {
        internal enum GlobalVerdictType
        {
            NoVerdict = 0,
            CriteriaPassed = 1,
            CriteriaFailed = 2
        }
    }
}
