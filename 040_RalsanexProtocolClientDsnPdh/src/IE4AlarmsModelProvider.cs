/*
 * Minimal E4 alarms provider contract holding only E4StatisticRxID, which the E4 errors provider
 * also declares.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE4AlarmsModelProvider : IModelProvider
    {
        IModelID E4StatisticRxID { get; }
    }
}
