/*
 * Extends the instrument interface loader with read-only access to three test objects: the test
 * timer injection, the test injection and the simplified test configuration.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Instrument.Interop;

	public interface ITestConfigurationInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        ITestTimerInjection TestTimerInjectionInstance { get;}
        ITestInjection TestInjectionInstance { get; }
        ISimplifiedTestConfiguration SimplifiedTestConfiguration { get; }
    }
}
