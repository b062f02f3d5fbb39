/*
 * Base Castle Windsor installer for application-core scenarios: the sealed OnScenarioInstall
 * registers typed factories and a processor factory bound to the given work context, then calls
 * OnAppCoreInstall. The sealed InstallClientModel registers two shell processors, then calls the
 * two abstract hooks in a fixed order. Because both overrides are sealed, derived installers add
 * registrations only through these hooks.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.Application.Core
{
    [CoverageExclude]
    public abstract class ApplicationCoreScenarioInstaller
        : ScenarioInstaller
    {
        protected abstract void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext,OrganizationID id);
        protected abstract void OnInstallClientModel(IWorkContext workContext);

        protected sealed override void OnScenarioInstall(IWorkContext wc)
        {
            // GetType() returns the runtime type, so this scan covers the derived installer's
            // assembly; the next line scans this assembly for its own typed factories.
            wc.Container().Register(AllTypedFactories.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<ITypedFactory>());
            wc.Container().Register(AllTypedFactories.FromThisAssembly().IncludeNonPublicTypes().BasedOn<ITypedFactory>());

            // Property.ForKey<IWorkContext>().Eq(wc) makes Castle inject this exact wc wherever
            // the factory needs an IWorkContext. The transient lifestyle gives each resolve a new
            // factory.
            wc.Container().Register(Component.For<IDbObjectProcessorFactory>().ImplementedBy <DbObjectProcessorFactory>()
                                                                              .DependsOn    (Property.ForKey<IWorkContext>().Eq(wc))
                                                                              .LifestyleTransient());
            // Runs after the registrations above, so derived overrides can resolve or extend them.
            OnAppCoreInstall(wc);
        }

        protected sealed override void InstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // No lifestyle is given here, so Castle's default singleton lifestyle applies to both
            // registrations.
            workContext.Container().Register(Component.For<IDbUnitSelectionModelProcessor                           >().ImplementedBy<DbUnitSelectionModelCtrl>());
            workContext.Container().Register(Component.For<IDbMountedScenarioFinderConfiguratorProcessor            >().ImplementedBy<DbMountedScenarioFinderConfiguratorProcessor>());

            // The selection-unit hook, which receives the organization ID, runs before the
            // client-model hook.
            OnInstallSelectionUnitInfoCtrl(workContext,organizationID);
            OnInstallClientModel(workContext);
        }

        protected virtual void OnAppCoreInstall(IWorkContext wc){ }
    }
}
