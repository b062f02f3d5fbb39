/*
 * Installs the DSn/PDH BERT scenario UI by registering DsnPdhBertScenarioAdaptiveContent in the
 * container, with no control factory. Its sealed overrides pass the application, layout-organizer
 * and model-publisher steps to virtual hooks that do nothing here, so subclasses add behaviour
 * only through those hooks.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal class DsnPdhBertScenarioFtb1UIInstaller : ApplicationScenarioUIInstaller
    {
        protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DsnPdhBertScenarioAdaptiveContent>()
            );

            // Called after the registration, so an override can rely on the adaptive content
            // already being registered.
            OnDsnPdhApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            InstallDsnPdhLayoutOrganizer(wc);
        }

        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            InstallDsnPdhModelPublisher(wc);
        }

        /// <summary>
        /// Empty by default; subclasses override it to supply a layout organizer.
        /// </summary>
        protected virtual void InstallDsnPdhLayoutOrganizer(IWorkContext wc)
        {
        }

        protected virtual void InstallDsnPdhModelPublisher(IWorkContext wc)
        {
        }

        protected virtual void OnDsnPdhApplicationInstall(IWorkContext wc)
        {
        }
    }
}
