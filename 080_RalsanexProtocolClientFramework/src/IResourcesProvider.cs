namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to retrieve published client resources.
    /// </summary>
    internal interface IResourcesProvider
    {
        /// <summary>
        /// Gets the resources of a support provider.
        /// </summary>
        /// <param name="resourcesID">the resources identifier</param>
        /// <returns>the support provider resources</returns>
        IClientResourcesCtrl GetSupportProviderResources(string resourcesID);

        /// <summary>
        /// Gets the resources of a client unit.
        /// </summary>
        /// <param name="resourcesID">the resources identifier</param>
        /// <returns>the client unit resources</returns>
        IClientResourcesCtrl GetUnitResources(string resourcesID);
    }
}
