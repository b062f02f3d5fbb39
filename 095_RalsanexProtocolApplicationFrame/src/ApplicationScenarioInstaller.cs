/*
 * Abstract Castle Windsor installer for scenario applications. It seals the core install hooks and
 * registers the scenario selection unit info controller and a model container.
 * OnApplicationInstall and OnInstallModelContainer are left for subclasses to extend.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.CoverageAttributes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Framework
{

    [CoverageExclude]
    public abstract class ApplicationScenarioInstaller : ApplicationCoreScenarioInstaller
    {
        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            OnApplicationInstall(wc);
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            // Registers DbSelectionUnitInfoCtrl for IDbSelectionUnitInfoProcessor, together with a
            // params instance built from the organization id, the literal "Scenario" and
            // UnitType.Scenario.
            workContext.Container().Register(Component.For<IDbSelectionUnitInfoProcessor>().ImplementedBy<DbSelectionUnitInfoCtrl>());

            workContext.Container().Register(Component.For<IDbSelectionUnitInfoCtrlParams>().Instance(new DbSelectionUnitInfoCtrlParams(id, "Scenario", UnitType.Scenario)));
        }

        protected sealed override void InstallModelContainer(IWorkContext workContext)
        {
            OnInstallModelContainer(workContext);
        }

        /// <summary>
        /// The default registers ApplicationScenarioModelContainer; an override replaces that
        /// registration unless it calls base.
        /// </summary>
        protected virtual void OnInstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<ApplicationScenarioModelContainer>());
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
