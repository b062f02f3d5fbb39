using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up <see cref="IClientUnitServiceAccess"/> instances.
    /// </summary>
    public interface IDirectorServiceAccessDatabaseBrowser : IEnumerable<KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IClientUnitServiceAccess>>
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
        /// Determines whether the database contains a specific director.
        /// </summary>
        /// <param name="key">The key (ID) to locate in the database.</param>
        /// <returns>True if the director is contained in the database. False otherwise.</returns>
        bool ContainsDirector(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Retrieve the director Service access pointed by the key in the database.
        /// </summary>
        /// <param name="key">Organization ID of the director</param>
        /// <returns>The wanted director Service access</returns>
        IClientUnitServiceAccess this[Ralsanex.Protocol.Client.Framework.Types.OrganizationID key] { get; }
    }
}
