/*
 * Model provider contract with three read-only receive model IDs: Hop statistics, Hop Tcm
 * configuration and Hop Tcm statistics, matching the StsAu alarms provider.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhStsAuErrorsReportModelProvider : IModelProvider
    {
        IModelID HopStatisticRxID { get; }
        IModelID HopTcmConfigurationRxID { get; }
        IModelID HopTcmStatisticRxID { get; }
    }
}
