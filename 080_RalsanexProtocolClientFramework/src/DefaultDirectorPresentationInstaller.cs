using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.CastleWindsorIntegration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Presentation;
using Ralsanex.Protocol.Client.Framework.Services;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a base class for default director presentation installers. This installer encapsulate the logic needed to install
    /// the presentation of the default director.
    /// 
    /// * Install most generic presentation part of the default director.
    /// 
    /// </summary>
    [CoverageExcludeAttribute]
    public abstract class DefaultDirectorPresentationInstaller : UnitPresentationInstaller, IDefaultDirectorPresentationInstaller
    {
        /// <summary>
        /// Initializes a new default director presentation installer.
        /// </summary>
        /// <param name="unitPresentationGroupID">the unit presentation group ID</param>
        protected DefaultDirectorPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID)
            : base(unitPresentationGroupID)
        {
        }

        /// <summary>
        /// The implement of install.
        /// </summary>
        /// <param name="workContext">The work context in which the installer is plugged.</param>
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            // OnInstall is sealed, so derived installers cannot replace this step and must put
            // their registrations in OnDefaultDirectorInstall, which is reached only through here.
            OnDefaultDirectorInstall(workContext);
        }

        /// <summary>
        /// Implement this method to install all the service access types, view model, processes, etc ..
        /// </summary>
        /// <param name="workContext">The work context in which the installer is plugged.</param>
        protected virtual void OnDefaultDirectorInstall(IWorkContext workContext)
        {
            // nothing done here to ease the inherited types exporation.
        }
    }
}
