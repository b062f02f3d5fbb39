/*
 * Lane alarms/errors model: the optic lane controller laser Rx statistic ID and the Aui lane
 * controller frequency Rx statistic ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ILanesAlarmsErrorsModelProvider : IModelProvider
    {
		IModelID OpticLaneControllerLaserStatisticRXID { get; }
		IModelID AuiLaneControllerFrequencyStatisticRxID { get; }
	}
}
