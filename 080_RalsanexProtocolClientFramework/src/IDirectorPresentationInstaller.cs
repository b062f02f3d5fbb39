namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a specific API restricted the "internal" usage to the user installers when installing director presentation resources.
    /// </summary>

    internal interface IDirectorPresentationInstaller : IUnitPresentationInstaller
    {
        /// <summary>
        /// Internal method to allow the system to update the director presentation resources
        /// </summary>
        /// <param name="resources">the resources to update</param>
        void SetDirectorResources(IClientResourcesCtrl resources);
    }

}
