/*
 * Builds shell units. Before installation, it gives each shell installer and shell presentation
 * installer the resources that IResourcesProvider returns for that unit's name.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;

    internal sealed class ShellCreator : ClientUnitCreator<IShell>, IShellCreator
    {
        // Dependencies
        private readonly IResourcesProvider m_resourcesProvider;

        /// <summary>
        /// Unlike the director creator, this passes only the parent work context to the base.
        /// </summary>
        public ShellCreator(IWorkContext parentWorkContext, IResourcesProvider resourcesProvider)
            : base(parentWorkContext)
        {
            // Save dependencies
            m_resourcesProvider = resourcesProvider;
        }

        #region ClientUnitCreator overrides

        protected override void OnPreUnitInstallation(ISupportedClientUnit supportedClientUnit)
        {
            // Cast the given installer to access a specific interface
            IShellInstaller shellInstaller = supportedClientUnit.Installer as IShellInstaller;
            // The as-cast yields null for an installer that is not an IShellInstaller, and that
            // null goes to the guard before SetShellResources is called.
            Guard.ThrowIfParamNull(shellInstaller, "shellInstaller");

            // Get shell resources
            IClientResourcesCtrl shellResources = m_resourcesProvider.GetUnitResources(supportedClientUnit.Name);
            // A null resources result for the name is passed to the guard before it can reach the
            // installer.
            Guard.ThrowIfParamNull(shellResources, "shellResources");

            // Set new resources
            shellInstaller.SetShellResources(shellResources);
        }

        /// <summary>
        /// Presentation resources are looked up under the presentation's own name, not the shell
        /// unit's, and the same null checks apply.
        /// </summary>
        protected override void OnPreUnitPresentationInstallation(ISupportedUnitPresentation supportedUnitPresentation)
        {
            // Cast the given installer to access a specific interface
            IShellPresentationInstaller shellPresentationInstaller = supportedUnitPresentation.Installer as IShellPresentationInstaller;
            Guard.ThrowIfParamNull(shellPresentationInstaller, "shellPresentationInstaller");

            // Get shell presentation resources
            IClientResourcesCtrl shellPresentationResources = m_resourcesProvider.GetUnitResources(supportedUnitPresentation.Name);
            Guard.ThrowIfParamNull(shellPresentationResources, "shellPresentationResources");

            // Set new resources
            shellPresentationInstaller.SetShellResources(shellPresentationResources);
        }

        #endregion ClientUnitCreator overrides
    }
}
