using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up <see cref="IClientUnitServiceAccess"/> instances.
    /// </summary>
    public interface IScenarioServiceAccessDatabaseBrowser : IEnumerable<KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IClientUnitServiceAccess>>
    {
        /// <summary>
        /// Gets the number of client units of this type. 
        /// This number represents the number of scenario client units instances.
        /// </summary>
        /// <remarks>
        /// Although the Client Units are stored using a <see cref="System.Collections.Generic.Dictionary{TKey, TValue}"/>, the user of the database should
        /// not use this number as an information about the index of elements in the database. This should just be used as a number of elements stored in the database.
        /// </remarks>
        int Count { get; }

        /// <summary>
        /// Gets the service access corresponding to the specified unique key
        /// </summary>
        /// <param name="key">the associated scenario key </param>
        /// <returns>the service access corresponding to the key</returns>
        IClientUnitServiceAccess this[Types.OrganizationID key] { get; }

        /// <summary>
        /// Returns true if the scenario Service access for the specified key is in the service browser instance.
        /// </summary>
        /// <param name="key">the associated scenario key</param>
        /// <returns>true if the service access is found, false otherwise</returns>
        bool ContainsKey(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);
    }
}
