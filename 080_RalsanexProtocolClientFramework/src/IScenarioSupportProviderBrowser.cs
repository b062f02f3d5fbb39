using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval API from the container of all instances of scenario supports providers.
    /// </summary>
    internal interface IScenarioSupportProviderBrowser : IEnumerable<IScenarioSupportProvider>
    {
        #region Properties

        /// <summary>
        /// Gets the number of scenario support providers stored in the browser.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns a Scenario support provider given its type.
        /// </summary>
        IScenarioSupportProvider this[Type supportProviderType]{ get; }

        #endregion
    }
}
