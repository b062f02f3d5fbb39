/*
 * Declares the model-provider contract that pairs with the dual-receiver DS3 zoom-in views. It
 * exposes separate DS3 alarms and errors model providers for P1 and P2, plus one layer-and-mapping
 * globalization processor that is not split by port.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface IDs3DualRxAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, IModelProvider
	{
		// P1 model provider items
		IDS3AlarmsModelProvider DS3AlarmsModelProviderP1 { get; }
		IDS3ErrorsModelProvider DS3ErrorsModelProviderP1 { get; }

		// P2 model provider items
		IDS3AlarmsModelProvider DS3AlarmsModelProviderP2 { get; }
		IDS3ErrorsModelProvider DS3ErrorsModelProviderP2 { get; }

		// layer and Mapping
		IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
	}
}
