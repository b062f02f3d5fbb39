/*
 * Model browser for the combined SONET/SDH and DSN/PDH BERT scenario manager. It adds one browser
 * per technology, plus a dependencies controller typed to the matching selection-info model
 * provider, on top of the shared telecom browser members.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ISonetSdhDsnPdhBertScenarioManagerModelBrowser : ITelecomScenarioManagerBrowser
	{
		ISonetSdhModelBrowser SonetSdhModelBrowser { get; }
		IDsnPdhModelBrowser DsnPdhModelBrowser { get; }
		
		IDbModelProcessorDependenciesController<ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider>
			SonetSdhDsnPdhBertScenarioManagerSelectionInfoDependenciesController { get; }
	}
}
