/*
 * Template base for the resource lifecycle. Each public method delegates to an abstract hook, with
 * a publisher clear-out added after unloading, and the class also stores a client model portal
 * built from a shell browser.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    public abstract class ResourcesManager : IResourcesManager
    {
        protected ResourcesManager(IResourcesPublisher resourcesPublisher)
        {
            this.ResourcesPublisher = resourcesPublisher;
        }

        protected abstract void OnLoadResources();

        protected abstract void OnUnloadResources();

        protected abstract void OnAsyncStartResources();

        protected abstract void OnWaitForResourcesStarted();

        protected abstract void OnStopResources();

        public void LoadResources()
        {
            OnLoadResources();
        }

        public void UnloadResources()
        {
            OnUnloadResources();
            // Clearing comes after the derived unload, so the hook still sees the published
            // resources while it runs.
            ResourcesPublisher.ClearResources();
        }

        public void AsyncStartResources()
        {
            OnAsyncStartResources();
        }

        public void WaitForResourcesStarted()
        {
            OnWaitForResourcesStarted();
        }

        public void StopResources()
        {
            OnStopResources();
        }

        public void AddShellBrowserResource(IShellBrowser shellBrowser)
        {
            // Each call replaces the previous portal, so only the last shell browser given is
            // kept.
            this.ClientModelPortal = new ClientModelPortal(shellBrowser);
        }

        protected IClientModelPortal ClientModelPortal
        {
            get;
            private set;
        }

        protected IResourcesPublisher ResourcesPublisher
        {
            get;
            private set;
        }
    }
}
