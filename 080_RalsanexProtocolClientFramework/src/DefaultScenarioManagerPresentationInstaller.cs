/*
 * Base for default scenario manager presentation installers. The inherited install step only
 * forwards the work context to OnDefaultScenarioManagerInstall, which does nothing unless a
 * subclass overrides it. The group id passed to the constructor goes straight to the base
 * installer.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    public abstract class DefaultScenarioManagerPresentationInstaller : UnitPresentationInstaller, IDefaultScenarioManagerPresentationInstaller
    {
        protected DefaultScenarioManagerPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID) : base(unitPresentationGroupID)
        {
        }

        #region Overrides of UnitPresentationInstaller

        protected override void OnInstall(IWorkContext workContext)
        {
            OnDefaultScenarioManagerInstall(workContext);
        }

        #endregion

        protected virtual void OnDefaultScenarioManagerInstall(IWorkContext workContext)
        {
        }
    }
}
