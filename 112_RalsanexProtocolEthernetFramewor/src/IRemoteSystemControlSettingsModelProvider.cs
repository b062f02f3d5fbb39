using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Remote system control view configuration and statistics, including third-party statistics.
    /// </summary>
    public interface IRemoteSystemControlSettingsModelProvider : IModelProvider
    {
        /// <summary>
        /// This model object provides the RscViewConfiguration.
        /// </summary>
        IRscViewConfiguration RscViewConfigurationModel { get; }

        /// <summary>
        /// This model object provides the RscViewStatistic.
        /// </summary>
        IRscViewStatistic RscViewStatisticModel { get; }

        /// <summary>
        /// This model object provides the RscThirdPartyStatistic.
        /// </summary>
        IRscThirdPartyStatistic RscThirdPartyStatisticModel { get; }
    }
}
