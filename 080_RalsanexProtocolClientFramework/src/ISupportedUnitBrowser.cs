using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval API from the container of all instances of supports providers.
    /// </summary>
    internal interface ISupportedUnitBrowser<T> : IEnumerable<T>
    {
        /// <summary>
        /// Gets the number of supported providers stored in the browser.
        /// </summary>
        int Count { get; }
    }
}
