using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// The common model set for instrument-based scenarios: test configuration, injection, port
    /// configuration and statistics, and selection unit info.
    /// </summary>
    public interface IProtocolInstrumentBasedScenarioModelProvider : IRemoteSystemControlSettingsModelProvider,            
        IModelProvider
    {
        /// <summary>
        /// This model object provides the SimplifiedTestConfiguration.
        /// </summary>
        ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; }

        /// <summary>
        /// This model object provides the TestInjection.
        /// </summary>
        ITestInjection TestInjectionModel { get; }

        /// <summary>
        /// This model object provides the EthernetPortConfiguration.
        /// </summary>
        IEthernetPortConfiguration EthernetPortConfigurationModel { get; }

        /// <summary>
        /// This model object provides the EthernetPortStatistic.
        /// </summary>
        IEthernetPortStatistic EthernetPortStatisticModel { get; }

        /// <summary>
        /// This model object provides the DbSelectionUnitInfo.
        /// </summary>
        IDbSelectionUnitInfoProcessor DbSelectionUnitInfoOperation { get; }

        /// <summary>
        /// Exposes the mounting processor so that scenario code can reach mounting state.
        /// </summary>
        IDbProtocolInstrumentBasedScenarioMountingProcessor DbScenarioMountingProcessor { get; }
    }
}
