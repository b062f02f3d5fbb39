/*
 * Model provider contract with read-only receive statistic model IDs for Ms and Rs, the same two
 * the alarms report provider declares.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhSectionLineRsMsErrorsReportModelProvider : IModelProvider
    {
        IModelID MsStatisticRxID { get; }
        IModelID RsStatisticRxID { get; }
    }
}
