/*
 * Fixes the UI installation sequence for SONET/DSn scenarios in the same way as the report
 * installer. It leaves the control factory step sealed and empty, always registers the shared
 * adaptive content, and forwards the layout organizer, model publisher and extra install steps to
 * virtual hooks.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal class SonetDsnScenarioFtb1UIInstaller : ApplicationScenarioUIInstaller
    {
        /// <summary>
        /// Sealed and empty, so no subclass can register an application control factory for UI
        /// installation.
        /// </summary>
        protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        /// <summary>
        /// The adaptive content is registered before the subclass hook runs. Overrides of
        /// OnSonetDsnApplicationInstall only add to it.
        /// </summary>
        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<SonetDsnScenarioAdaptiveContent>()
                );

            OnSonetDsnApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            InstallSonetDsnLayoutOrganizer(wc);
        }

        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            InstallSonetDsnModelPublisher(wc);
        }

        /// <summary>
        /// Empty by default. A subclass that does not override it installs no layout organizer or
        /// model publisher.
        /// </summary>
        protected virtual void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
        }

        protected virtual void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
        }

        protected virtual void OnSonetDsnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
