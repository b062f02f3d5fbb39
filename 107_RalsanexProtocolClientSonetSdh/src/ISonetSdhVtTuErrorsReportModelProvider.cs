/*
 * Model provider contract with read-only receive model IDs for Lop statistics, Lop Tcm
 * configuration and Lop Tcm statistics, matching the VtTu alarms provider.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhVtTuErrorsReportModelProvider : IModelProvider
    {
        IModelID LopStatisticRxID { get; }
        IModelID LopTcmConfigurationRxID { get; }
        IModelID LopTcmStatisticRxID { get; }
    }
}
