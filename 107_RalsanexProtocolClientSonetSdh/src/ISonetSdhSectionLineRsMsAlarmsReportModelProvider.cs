/*
 * Model provider contract with read-only receive statistic model IDs for Ms and Rs; the errors
 * report provider declares the same two members.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhSectionLineRsMsAlarmsReportModelProvider : IModelProvider
    {
        IModelID MsStatisticRxID { get; }
        IModelID RsStatisticRxID { get; }
    }
}
