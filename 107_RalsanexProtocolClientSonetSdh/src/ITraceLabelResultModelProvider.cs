/*
 * Model provider contract that inherits the Rx setup provider and adds read-only receive statistic
 * model IDs for Rs, Hop, Lop, Hop Tcm and Lop Tcm.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ITraceLabelResultModelProvider : ITraceLabelRxSetupModelProvider, IModelProvider
    {
        IModelID RsStatisticRxID { get; }
        IModelID HopStatisticRxID { get; }
        IModelID LopStatisticRxID { get; }
        IModelID HopTcmStatisticRxID { get; }
        IModelID LopTcmStatisticRxID { get; }
    }
}
