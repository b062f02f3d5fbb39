using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Model provider that feeds the remote system control adaptive contents (RSC view configuration and statistics).
    /// </summary>
    public interface IRscConfigSettingAdaptiveContentModelProvider : IRemoteSystemControlSettingsModelProvider, IModelProvider
    {
    }
}
