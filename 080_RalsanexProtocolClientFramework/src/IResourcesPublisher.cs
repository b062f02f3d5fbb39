namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to publish client resources.
    /// </summary>
    public interface IResourcesPublisher
    {
        /// <summary>
        /// Adds the resources of a client unit.
        /// </summary>
        /// <param name="resourceID">the resources identifier</param>
        /// <param name="resources">the resources to add</param>
        void AddUnitResources(string resourceID, IClientResourcesCtrl resources);

        /// <summary>
        /// Adds the resources of a support provider.
        /// </summary>
        /// <param name="resourceID">the resources identifier</param>
        /// <param name="resources">the resources to add</param>
        void AddSupportProviderResources(string resourceID, IClientResourcesCtrl resources);

        /// <summary>
        /// Clears all the published resources.
        /// </summary>
        void ClearResources();
    }
}
