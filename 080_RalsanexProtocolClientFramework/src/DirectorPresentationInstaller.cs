/*
 * Base for director presentation installers that must install resources before anything else. The
 * base install step is sealed and always runs InstallResources first, then the optional
 * OnDirectorInstall hook. Resources is filled only by the explicit SetDirectorResources call, so
 * that call has to come before installation for InstallResources to see a value.
 */
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using IWindsorInstaller = Castle.MicroKernel.Registration.IWindsorInstaller;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class DirectorPresentationInstaller : UnitPresentationInstaller, IDirectorPresentationInstaller
    {
        protected DirectorPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID) : base(unitPresentationGroupID) { }

        #region Implementation of IDirectorPresentationInstaller

        // Director Specific Installer needs resources
        protected IClientResourcesCtrl Resources { get; private set; }

        void IDirectorPresentationInstaller.SetDirectorResources(IClientResourcesCtrl resources)
        {
            Resources = resources;
        }
        #endregion

        #region Implementation of UnitPresentationInstaller

        /// <summary>
        /// Sealed so subclasses cannot reorder or skip the resource step.
        /// </summary>
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            InstallResources(workContext);

            OnDirectorInstall(workContext);
        }

        #endregion

        protected abstract void InstallResources(IWorkContext workContext);

        protected virtual void OnDirectorInstall(IWorkContext workContext)
        {
        }
    }
}
