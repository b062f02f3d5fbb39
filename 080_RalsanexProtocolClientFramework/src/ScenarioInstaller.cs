/*
 * Base installer that registers Scenario as the IScenario implementation in the work context's
 * container and then calls the overridable OnScenarioInstall. OnInstall is sealed, so subclasses
 * can only add registrations after the default one.
 */
namespace Ralsanex.Protocol.Client.Framework 
{
    using Attributes;
    using Castle.MicroKernel.Registration;
    using Kernos.Framework.Core;
    using Types;

    [CoverageExclude]
    public abstract class ScenarioInstaller : ClientUnitInstaller
                                            , IScenarioInstaller
    {
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            workContext.Container().Register(Component.For<IScenario>().ImplementedBy<Scenario>());

            OnScenarioInstall(workContext);
        }

        protected virtual void OnScenarioInstall(IWorkContext workContext)
        {
        }
    }
}
