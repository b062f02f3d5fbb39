using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Base implementation for client step installers.
    /// It helps installers with their specific job by helping them to
    /// make their job easier. They just have to specify what they need
    /// by overrding some methods, and the framework will employ them to identify
    /// everything that's related to them.
    /// </summary>
    [CoverageExclude]
    public abstract class FeaturePresentationInstaller : IFeaturePresentationInstaller
    {
        #region Properties
        /// <summary>
        /// The running work context.
        /// </summary>
        private IWorkContext WorkContext { get; set; }


        /// <summary>
        /// The name of the feature this installer is for.
        /// </summary>
        /// <returns>The name.</returns>
        protected abstract string GetFeatureName();

        /// <summary>
        /// This unit's organization ID.
        /// </summary>
        protected OrganizationID Id { get; private set; }
        #endregion

        #region IContextualInstaller

        void IContextualInstaller.SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }
        #endregion

        #region IClientInstaller

        /// <summary>
        /// Set by the creator before Install; Id stays null until then.
        /// </summary>
        void IClientInstaller.SetOrganizationId(OrganizationID id)
        {
            Id = id;
        }
        #endregion

        #region IWindsorInstaller

        /// <summary>
        /// The fixed order is model publisher, then layout organizer, then OnInstall, so later
        /// steps may rely on earlier registrations. SetWorkContext must have been called first, or
        /// every hook receives null.
        /// </summary>
        void IWindsorInstaller.Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Call the overridden methods that have been implemented to install what
            // the client step needs.
            InstallModelPublisher(WorkContext);
            InstallLayoutOrganizer(WorkContext);

            OnInstall(WorkContext);
        }
        #endregion

        #region IFeaturePresentationInstaller

        string IFeaturePresentationInstaller.FeatureName
        {
            get { return GetFeatureName(); }
        }
        #endregion

        #region Hooks
        /// <summary>
        /// Additional steps specific to this installer. Not mandatory.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnInstall(IWorkContext wc)
        {
        }

        /// <summary>
        /// Called by the installer to implement the installation of
        /// the layout organizer.
        /// </summary>
        /// <param name="wc">The running work context.</param>
        [CoverageExclude]
        protected virtual void InstallLayoutOrganizer(IWorkContext wc)
        {
        }

        /// <summary>
        /// Called by the installer to implement the installation of
        /// the model publisher.
        /// </summary>
        /// <param name="wc">The running work context.</param>
        [CoverageExclude]
        protected virtual void InstallModelPublisher(IWorkContext wc)
        {
        }
        #endregion
    }
}
