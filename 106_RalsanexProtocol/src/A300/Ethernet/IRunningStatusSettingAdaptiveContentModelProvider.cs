/*
 * Supplies the test injection model to the running status adaptive content through the model
 * provider contract.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRunningStatusSettingAdaptiveContentModelProvider : IModelProvider
    {
        ITestInjection TestInjectionModel { get; }
    }
}
