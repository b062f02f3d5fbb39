/*
 * Minimal E4 errors provider contract that declares the same E4StatisticRxID as the E4 alarms
 * provider.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4ErrorsModelProvider : IModelProvider
    {
        IModelID E4StatisticRxID { get; }
    }
}
