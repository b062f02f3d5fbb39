/*
 * Base for scenario presentation installers. The inherited install step is sealed and only
 * forwards the work context to OnScenarioInstall, an empty hook that subclasses override to do
 * their installation work.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class ScenarioPresentationInstaller : UnitPresentationInstaller, IScenarioPresentationInstaller
    {
        protected ScenarioPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID) : base(unitPresentationGroupID) { }

        #region Overrides of UnitPresentationInstaller

        protected sealed override void OnInstall(IWorkContext workContext)
        {
            OnScenarioInstall(workContext);
        }

        #endregion

        protected virtual void OnScenarioInstall(IWorkContext workContext)
        {
        }
    }
}
