using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up director identifiers.
    /// </summary>
    public interface IDirectorIDBrowser
    {
        /// <summary>
        /// Gets the number of director identifiers stored in the browser.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Determines whether the browser contains a specific director.
        /// </summary>
        /// <param name="key">The key (ID) to locate in the browser.</param>
        /// <returns>True if the director is contained in the browser. False otherwise.</returns>
        bool ContainsDirector(OrganizationID key);

        /// <summary>
        /// Gets the director identifier at the specified index.
        /// </summary>
        /// <param name="key">the index of the director identifier</param>
        /// <returns>the director identifier</returns>
        OrganizationID this[int key] { get; }
    }
}
