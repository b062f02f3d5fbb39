using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the API of the interface implemented by the scenario manager publishing operations.
    /// </summary>
    internal interface IScenarioManagerDatabasePublisher
    {
        /// <summary>
        /// Adds a scenario manager to the browser.
        /// </summary>
        /// <param name="key">the key associated with the scenario manager instance</param>
        /// <param name="scenarioManager">the scenario manager instance</param>
        /// <remarks>
        /// If an existing scenario manager is already uses the specified key,
        /// then an exception of type <see cref="InvalidOperationException"/> will be thrown.
        /// </remarks>
        void Add(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key, IScenarioManager scenarioManager);

        /// <summary>
        /// Removes a scenario manager from the browser.
        /// </summary>
        /// <param name="key">the key associated with the scenario manager instance</param>
        /// <remarks>
        /// If an existing scenario manager is not found in the browser associated with the specified key,
        /// then an exception of type <see cref="KeyNotFoundException"/> will be thrown.
        /// </remarks>
        void Remove(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Clears the browser of all its existing scenario manager instances.
        /// </summary>
        void Clear();
    }
}
