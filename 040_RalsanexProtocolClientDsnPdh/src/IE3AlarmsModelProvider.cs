/*
 * Minimal E3 alarms provider contract holding only E3StatisticRxID, which the E3 errors provider
 * also declares.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE3AlarmsModelProvider : IModelProvider
    {
        IModelID E3StatisticRxID { get; }
    }
}
