/*
 * Base for feature installers run by Windsor. The container calls Install, which ignores its
 * container and store arguments. It instead passes the work context set earlier through
 * SetWorkContext to two hooks: InstallModelContainer first, then OnInstall. SetWorkContext
 * therefore has to be called before Install, or both hooks receive null.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class FeatureInstaller : IFeatureInstaller
    {
        protected abstract string GetFeatureName();

        #region Implementation of IFeatureInstaller

        string IFeatureInstaller.FeatureName
        {
            get { return GetFeatureName(); }
        }

        #endregion

        #region Implementation of IContextualInstaller

        private IWorkContext WorkContext { get; set; }

        void IContextualInstaller.SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        #endregion

        #region Implementation of IClientInstaller

        /// <summary>
        /// Set only by the explicit SetOrganizationId call, so subclasses see a value only after
        /// that call.
        /// </summary>
        protected OrganizationID Id { get; private set; }

        void IClientInstaller.SetOrganizationId(OrganizationID id)
        {
            Id = id;
        }

        #endregion

        #region Implementation of IWindsorInstaller

        void IWindsorInstaller.Install(IWindsorContainer container, IConfigurationStore store)
        {
            InstallModelContainer(WorkContext);

            OnInstall(WorkContext);
        }

        #endregion

        [CoverageExclude]
        protected virtual void OnInstall(IWorkContext wc)
        {
        }

        [CoverageExclude]
        protected virtual void InstallModelContainer(IWorkContext wc)
        {
        }
    }
}
