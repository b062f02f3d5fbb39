namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the API of the interface implemented by the scenario publishing operations.
    /// </summary>
    internal interface IScenarioDatabasePublisher
    {
        /// <summary>
        /// Adds a scenario to the browser.
        /// </summary>
        /// <param name="key">the key associated with the scenario instance</param>
        /// <param name="scenario">the scenario instance</param>
        void Add(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key, IScenario scenario);

        /// <summary>
        /// Removes a scenario from the browser.
        /// </summary>
        /// <param name="key">the key associated with the scenario instance</param>
        void Remove(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Clears the browser of all its existing scenario instances.
        /// </summary>
        void Clear();
    }
}
