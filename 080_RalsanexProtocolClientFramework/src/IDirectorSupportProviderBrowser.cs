using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval API from the container of all instances of director supports providers.
    /// </summary>
    internal interface IDirectorSupportProviderBrowser : IEnumerable<IDirectorSupportProvider>
    {
        /// <summary>
        /// Gets the number of director support providers stored in the browser.
        /// </summary>
        int Count { get; }
    }
}
