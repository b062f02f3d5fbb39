using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API that perform read transactions to look up <see cref="IScenarioManagerController"/> instances.
    /// </summary>
    internal interface IScenarioManagerControllerDatabaseBrowser : IEnumerable<KeyValuePair<Ralsanex.Protocol.Client.Framework.Types.OrganizationID, IScenarioManager>>
    {
        #region Properties

        /// <summary>
        /// Gets the number of scenario managers controllers stored in the browser.
        /// </summary>
        int Count { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines if the scenario manager corresponding to the organization ID is stored in the browser.
        /// </summary>
        /// <param name="key">the unique identifier of the scenario manager</param>
        /// <returns>true, if the scenario manager is contained in the browser</returns>
        bool ContainsScenarioManager(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Gets the scenario corresponding to the specified unique identifier
        /// </summary>
        /// <param name="key">the organization identifier</param>
        /// <returns>the scenario controller identified by the organization identifier</returns>
        /// <remarks>
        /// If the indexer parameter does not match with any organization identifier, 
        /// then an exception <see cref="KeyNotFoundException"/> will be thrown.
        /// </remarks>
        IScenarioManager this[Ralsanex.Protocol.Client.Framework.Types.OrganizationID key] { get; }

        /// <summary>
        /// Gets the scenario corresponding to the specified index
        /// </summary>
        /// <param name="index">the index to the scenario manager to retrieve</param>
        /// <returns>the scenario controller identified by the index</returns>
        /// <remarks>
        /// If the index parameter does not match with any existing scenario manager, 
        /// then an exception <see cref="ApplicationException"/> will be thrown.
        /// </remarks>
        IScenarioManager this[int index] { get; }

        /// <summary>
        /// Retrieves the index of the scenario corresponding to the specified organization identifier
        /// </summary>
        /// <param name="key">the organization identifier</param>
        /// <returns>the index of the scenario whose organization identifier is key</returns>
        int IndexOfKey(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        #endregion
    }
}
