/*
 * Scenario-manager UI installer for the UI presentation group that seals the core install step and
 * forwards it unchanged to a derived OnApplicationInstall hook.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Windows;
using Ralsanex.Protocol.Client.Framework.Editor;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.DirectorTestRecord;

namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public abstract class ApplicationScenarioManagerUIInstaller : ApplicationCoreScenarioManagerUIInstaller
    {
        protected ApplicationScenarioManagerUIInstaller()
            : base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            this.OnApplicationInstall(wc);
        }

        /// <summary>
        /// Empty override, so this installer level installs no model publisher of its own.
        /// </summary>
        protected override void InstallModelPublisher(IWorkContext workContext) { }

        protected virtual void OnApplicationInstall(IWorkContext workContext) { }
    }
}
