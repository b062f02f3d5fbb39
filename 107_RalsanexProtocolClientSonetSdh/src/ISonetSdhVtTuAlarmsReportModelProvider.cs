/*
 * Model provider contract with read-only receive model IDs for Lop Tcm configuration, Lop Tcm
 * statistics and Lop statistics, the same three the VtTu errors provider declares.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhVtTuAlarmsReportModelProvider : IModelProvider
    {
        IModelID LopTcmConfigurationRxID { get; }
        IModelID LopTcmStatisticRxID { get; }
        IModelID LopStatisticRxID { get; }
    }
}
