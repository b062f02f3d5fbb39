/*
 * Supplies the simplified test configuration model to the WIS adaptive content via the model
 * provider contract.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IWISSettingAdaptiveContentModelProvider : IModelProvider
    {
        ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; }

    }
}
