/*
 * Model browser for the SONET/SDH BERT scenario manager. It adds a SONET/SDH model browser and a
 * dependencies controller, typed to the selection-info model provider, to the shared telecom
 * browser members.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ISonetSdhBertScenarioManagerModelBrowser : ITelecomScenarioManagerBrowser
	{
		ISonetSdhModelBrowser SonetSdhModelBrowser { get; }
		
		IDbModelProcessorDependenciesController<ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider>
			SonetSdhBertScenarioManagerSelectionInfoDependenciesController { get; }
	}
}
