using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a specific API restricted the "internal" usage to the user installers when installing shell resources.
    /// </summary>
    /// <remarks>
    /// Although this API can be accessed directory in the framework code, 
    /// we decided to declare this special type to hide the data publisher
    /// methods from the outside word while keeping them accessible for framework involved code.
    /// 
    /// This is "just" an API surface management matter. 
    /// </remarks>
    public interface IShellInstaller : IClientInstaller, IContextualInstaller
    {
        /// <summary>
        /// Internal method to allow the system to update the shell resources
        /// </summary>
        /// <param name="resources">the resources to update</param>
        void SetShellResources(IClientResourcesCtrl resources);
    }
}
