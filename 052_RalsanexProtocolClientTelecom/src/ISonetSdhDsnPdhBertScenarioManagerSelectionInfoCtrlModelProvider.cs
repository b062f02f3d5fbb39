/*
 * Selection-info model provider for the combined BERT scenario manager, exposing the SONET/SDH and
 * DSN/PDH capabilities side by side.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider : IModelProvider
	{
		ISonetSdhCapabilities SonetSdhCapabilities { get; }
		IDsnPdhCapabilities DsnPdhCapabilities { get; }
	}
}
