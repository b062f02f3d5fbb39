using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up <see cref="IScenario"/> instances.
    /// </summary>
    internal interface IScenarioControllerDatabaseBrowser : IEnumerable<KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IScenario>>
    {
        /// <summary>
        /// Gets the number of scenarios stored in the browser.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the scenario corresponding to the specified unique identifier
        /// </summary>
        /// <param name="key">the organization identifier</param>
        /// <returns>the scenario identified by the organization identifier</returns>
        IScenario this[Ralsanex.Protocol.Client.Framework.Types.OrganizationID key] { get; }
    }
}
