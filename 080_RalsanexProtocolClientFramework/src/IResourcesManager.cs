namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to load, start, stop and unload the client resources.
    /// </summary>
    public interface IResourcesManager
    {
        /// <summary>
        /// Loads the resources.
        /// </summary>
        void LoadResources();

        /// <summary>
        /// Unloads the resources.
        /// </summary>
        void UnloadResources();

        /// <summary>
        /// Starts the resources asynchronously.
        /// </summary>
        void AsyncStartResources();

        /// <summary>
        /// Waits until the resources are started.
        /// </summary>
        void WaitForResourcesStarted();

        /// <summary>
        /// Stops the resources.
        /// </summary>
        void StopResources();

        /// <summary>
        /// Adds the shell browser as a resource.
        /// </summary>
        /// <param name="shellBrowser">the shell browser to add</param>
        void AddShellBrowserResource(IShellBrowser shellBrowser);
    }
}
