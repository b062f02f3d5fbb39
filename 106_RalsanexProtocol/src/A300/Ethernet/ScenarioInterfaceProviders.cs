/*
 * Declares the model-provider contracts for the BERT scenario. One exposes its scenario UI
 * elements. The other merges start/stop, report generation, instrument-based scenario and remote
 * control settings with the SDT configuration and traffic stream models.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using IStartStopModelProvider = Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider;
using Ralsanex.Protocol.Ethernet.Framework;


namespace Ralsanex.Protocol.A300.Ethernet
{
	public interface IBertScenarioModelProvider : IModelProvider
	{
		IScenarioUIElementsProvider ScenarioUIElementsProvider { get; }
	}

	public interface IBertStartStopModelProvider : IStartStopModelProvider, IReportGenerationModelProvider, IProtocolInstrumentBasedScenarioModelProvider,IRemoteSystemControlSettingsModelProvider
	{
		Protocol.Sdt.Presentation.SdtConfigurationPageModel SdtConfigurationModel { get; }
		ITrafficStreamInjection TrafficStreamModel { get; }
	}
}
