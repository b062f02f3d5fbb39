/*
 * Selection-info model provider for the SONET/SDH BERT scenario manager, exposing only the
 * SONET/SDH capabilities.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider : IModelProvider
	{
		ISonetSdhCapabilities SonetSdhCapabilities { get; }
	}
}
