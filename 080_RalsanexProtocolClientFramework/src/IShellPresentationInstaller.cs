namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a specific API restricted the "internal" usage to the user installers when installing shell presentation resources.
    /// </summary>

    internal interface IShellPresentationInstaller : IUnitPresentationInstaller, Types.IClientInstaller, Types.IContextualInstaller
    {
        /// <summary>
        /// Internal method to allow the system to update the shell presentation resources
        /// </summary>
        /// <param name="resources">the resources to update</param>
        void SetShellResources(IClientResourcesCtrl resources);
    }

}
