/*
 * Abstract installer for the scenario manager unit that routes base install steps to application
 * hooks. It registers CompatibilityAppScenarioManagerModelContainer as the model container and
 * DbScenarioManagerSelectionUnitInfoCtrl as the selection unit info processor. After that
 * registration, each subclass must register its own selection unit info parameters through the
 * abstract hook.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    [CoverageExclude]
    public abstract class CompatibilityAppScenarioManagerInstaller : ApplicationCoreScenarioManagerInstaller
    {
        /// <summary>
        /// Required in every subclass; called right after the selection unit info controller is
        /// registered, with the same organization ID.
        /// </summary>
        protected abstract void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id);

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            OnApplicationInstall(wc);
        }

        /// <summary>
        /// Overridable, unlike the sealed steps; by default it forwards to the empty
        /// OnAppInstallClientModel hook.
        /// </summary>
        protected override void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            OnAppInstallClientModel(workContext, organizationID);
        }

        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<CompatibilityAppScenarioManagerModelContainer>());
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            // One component serves both processor interfaces.
            workContext.Container().Register(Component.For<IDbScenarioManagerSelectionUnitInfoProcessor, IDbSelectionUnitInfoProcessor>().ImplementedBy<DbScenarioManagerSelectionUnitInfoCtrl>());

            OnInstallSelectionUnitInfoCtrlParams(workContext, id);
        }

        protected virtual void OnApplicationInstall(IWorkContext workContext)
        {
        }

        protected virtual void OnAppInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
        }
    }
}
