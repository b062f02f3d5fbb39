/*
 * Availability processor model provider that exposes only the test injection model object.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider : IModelProvider
    {
        ITestInjection TestInjectionModel {get;}
    }
}
