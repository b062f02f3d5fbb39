/*
 * Model provider for the sub-test adaptive content, exposing the same RFC2544 configuration model
 * type as the start/stop provider.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRFC2544SubTestSettingAdaptiveContentModelProvider : IModelProvider
    {
        IRFC2544Configuration RFC2544ConfigurationModel { get; }
    }
}
