/*
 * Registers a SONET/SDH BERT scenario with a Castle Windsor container for three hosts: report, UI
 * and client model. The report and UI base installers seal the framework's install hooks. Each
 * registers adaptive content on application install, then hands layout-organizer and
 * model-publisher installation to virtual hooks that are empty by default. The coupled subclasses
 * fill those hooks with a coupled layout organizer bound to the installer's Id and a presentation
 * model publisher for the report or UI family. A separate installer registers the database
 * mounting processor under two service interfaces.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Base for report installers; because the framework hooks are sealed, subclasses can change
    /// behaviour only through the three SonetSdhBert virtual methods.
    /// </summary>
    [CoverageExclude]
    internal class SonetSdhBertScenarioFtb1ReportInstaller : 
        ApplicationScenarioReportInstaller
    {
        /// <summary>
        /// Left empty, so this scenario registers no application control factory of its own for the
        /// report.
        /// </summary>
        protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
            // Adaptive content is registered before the subclass hook runs, so it is already in
            // the container when subclass registrations are made.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<SonetSdhBertScenarioAdaptiveContent>());
            OnSonetSdhBertApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            InstallSonetSdhBertLayoutOrganizer(wc);
        }

        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            InstallSonetSdhBertModelPublisher(wc);
        }

        protected virtual void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
        {
        }

        protected virtual void InstallSonetSdhBertModelPublisher(IWorkContext wc)
        {
        }

        /// <summary>
        /// Extra application-install step for subclasses; runs after the adaptive content
        /// registration.
        /// </summary>
        protected virtual void OnSonetSdhBertApplicationInstall(IWorkContext wc)
        {
        }
    }

    /// <summary>
    /// Report installer for the coupled scenario; it supplies the organizer and publisher hooks and
    /// keeps the empty application-install hook.
    /// </summary>
    [CoverageExclude]
    internal sealed class SonetSdhBertCoupledScenarioFtb1ReportInstaller : 
        SonetSdhBertScenarioFtb1ReportInstaller
    {
        protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
        {
            // The organizer's OrganizationID dependency is fixed to this installer's Id, so the
            // resolved organizer receives that value.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper
                    .RegisterLayoutOrganizer<SonetSdhBertCoupledScenarioReportLayoutOrganizer>()
                    .DependsOn(Property.ForKey<OrganizationID>().Eq(base.Id)));
        }

        protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
        {
            // Publishes coupled presentation models for the report family of presentation groups.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper
                    .RegisterPresentationModelPublisher<SonetSdhBertCoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.Report.Family));
        }
    }

    /// <summary>
    /// UI counterpart of the report base installer, with the same sealed hooks, ordering and empty
    /// defaults.
    /// </summary>
    [CoverageExclude]
    internal class SonetSdhBertScenarioFtb1UIInstaller : 
        ApplicationScenarioUIInstaller
    {
        protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
        {
        }

        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<SonetSdhBertScenarioAdaptiveContent>());
            OnSonetSdhBertApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            InstallSonetSdhBertLayoutOrganizer(wc);
        }

        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            InstallSonetSdhBertModelPublisher(wc);
        }

        protected virtual void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
        {
        }

        protected virtual void InstallSonetSdhBertModelPublisher(IWorkContext wc)
        {
        }

        protected virtual void OnSonetSdhBertApplicationInstall(IWorkContext wc)
        {
        }
    }

    [CoverageExclude]
    internal sealed class SonetSdhBertCoupledScenarioFtb1UIInstaller : 
        SonetSdhBertScenarioFtb1UIInstaller
    {
        protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
        {
            // Same Id binding as the report organizer, but for the UI layout organizer type.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper
                    .RegisterLayoutOrganizer<SonetSdhBertCoupledScenarioUILayoutOrganizer>()
                    .DependsOn(Property.ForKey<OrganizationID>().Eq(base.Id)));
        }

        protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
        {
            // Same publisher type as the report installer, registered here for the UI family
            // instead.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper
                    .RegisterPresentationModelPublisher<SonetSdhBertCoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }
    }

    [CoverageExclude]
    internal sealed class SonetSdhBertCoupledScenarioInstaller : 
        ApplicationScenarioInstaller
    {
        /// <summary>
        /// Client-model install step for the coupled scenario; it only adds the database mounting
        /// processor.
        /// </summary>
        protected override void OnInstallClientModel(IWorkContext wc)
        {
            // One component is exposed under both interfaces, so resolving either one yields the
            // coupled mounting processor.
            wc.Container().Register(Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbSonetSdhBertCoupledScenarioMountingProcessor>() );
        }
    }
}
