using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up <see cref="IUnitPresentationController"/> instances.
    /// </summary>
    internal interface IUnitPresentationControllerDatabaseBrowser : IEnumerable<KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IUnitPresentationController>>
    {
        #region Properties

        /// <summary>
        /// Gets the number of unit presentations stored in the browser.
        /// </summary>
        int Count { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines if the unit presentation corresponding to the organization ID is stored in the browser.
        /// </summary>
        /// <param name="key">the unique identifier of the unit presentation</param>
        /// <returns>true, if the unit presentation is contained in the browser</returns>
        bool ContainsUnitPresentation(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Gets the unit presentation corresponding to the specified unique identifier
        /// </summary>
        /// <param name="key">the organization identifier</param>
        /// <returns>the unit presentation controller identified by the organization identifier</returns>
        /// <remarks>
        /// If the indexer parameter does not match with any organization identifier, 
        /// then an exception <see cref="KeyNotFoundException"/> will be thrown.
        /// </remarks>
        IUnitPresentationController this[Ralsanex.Protocol.Client.Framework.Types.OrganizationID key] { get; }

        #endregion
    }
}
