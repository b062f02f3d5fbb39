/*
 * Five identifiers for the override general status: three injection groups (Ho, Lo, Lo Tu3) and
 * two Tx statistic groups (RsMs Ms, RsMs Rs).
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhOverrideGeneralStatusModelProvider: IModelProvider
    {
        IModelID HoOhGroupInjectionID { get; }
        IModelID LoOhGroupInjectionID { get; }
        IModelID LoOhGroupTu3InjectionID { get; }
        IModelID RsMsMsOhGroupStatisticTxID { get; }
        IModelID RsMsRsOhGroupStatisticTxID { get; }
    }
}
