using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval contract from the client unit browsing perspective of a scenario manager.
    /// </summary>
    public interface IScenarioManagerBrowser : IClientUnitBrowser
    {
        /// <summary>
        /// Gets the list of scenario browsers of the scenario manager.
        /// </summary>
        IDictionary<Types.OrganizationID, IScenarioBrowser> ScenarioBrowsersCollection { get; }
    }
}
