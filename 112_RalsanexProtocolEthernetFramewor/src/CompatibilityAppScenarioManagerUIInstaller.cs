/*
 * Abstract installer for the scenario manager UI that registers a ProtocolViewBuilderFactory bound
 * to the current work context, then calls OnApplicationInstall for subclass registrations.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    [CoverageExclude]
    public abstract class CompatibilityAppScenarioManagerUIInstaller : ApplicationCoreScenarioManagerUIInstaller
    {
        /// <summary>
        /// Uses the same Ftb1UnitPresentationGroupID.UI presentation group as the director UI
        /// installer.
        /// </summary>
        protected CompatibilityAppScenarioManagerUIInstaller() : base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            wc.Container().Register(
                Component.For<IProtocolViewBuilderFactory>().ImplementedBy<ProtocolViewBuilderFactory>().DependsOn(
                    Property.ForKey<IWorkContext>().Eq(wc)));

            OnApplicationInstall(wc);
        }

        /// <summary>
        /// Left empty, so this installer registers no presentation model publisher unless a
        /// subclass overrides the method.
        /// </summary>
        protected override void InstallModelPublisher(IWorkContext workContext)
        {

        }

        protected virtual void OnApplicationInstall(IWorkContext workContext)
        {
        }
    }
}
