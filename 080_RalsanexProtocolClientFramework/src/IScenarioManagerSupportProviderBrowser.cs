using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval API from the container of all instances of scenario manager supports providers.
    /// </summary>
    internal interface IScenarioManagerSupportProviderBrowser : IEnumerable<IScenarioManagerSupportProvider>
    {
        /// <summary>
        /// Gets the number of scenario manager support providers stored in the browser.
        /// </summary>
        int Count { get; }
    }
}
