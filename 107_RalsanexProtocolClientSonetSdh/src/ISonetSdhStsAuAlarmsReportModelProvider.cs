/*
 * Model provider contract with three read-only receive model IDs: Hop statistics, Hop Tcm
 * configuration and Hop Tcm statistics. The StsAu errors provider declares the same three.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhStsAuAlarmsReportModelProvider : IModelProvider
    {
        IModelID HopStatisticRxID { get; }
        IModelID HopTcmConfigurationRxID { get; }
        IModelID HopTcmStatisticRxID { get; }
    }
}
