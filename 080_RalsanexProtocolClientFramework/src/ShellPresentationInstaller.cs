/*
 * Base installer for shell presentations. It keeps the client resources passed through the
 * explicit interface method and exposes them to subclasses. OnInstall is sealed and only forwards
 * to OnShellInstall, which does nothing unless overridden.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Attributes;
    using Kernos.Framework.Core;
    using Types;

    [CoverageExclude]
    public abstract class ShellPresentationInstaller : UnitPresentationInstaller
                                                     , IShellPresentationInstaller
    {
        #region Construction
            protected ShellPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID) : base(unitPresentationGroupID)
            {
            }
        #endregion

        #region Protected properties
            /// <summary>
            /// This stays null until SetShellResources is called, so OnShellInstall sees resources
            /// only if they were set before installation.
            /// </summary>
            protected IClientResourcesCtrl Resources { get; private set; }
        #endregion

        #region Implementation of IShellPresentationInstaller
            /// <summary>
            /// The explicit implementation is reachable only through an IShellPresentationInstaller
            /// reference, not through subclasses or other callers.
            /// </summary>
            void IShellPresentationInstaller.SetShellResources(IClientResourcesCtrl resources)
            {
                Resources = resources;
            }
        #endregion

        #region Hook
            protected sealed override void OnInstall(IWorkContext workContext)
            {
                OnShellInstall(workContext);
            }

            protected virtual void OnShellInstall(IWorkContext workContext)
            {
            }
        #endregion
    }
}
