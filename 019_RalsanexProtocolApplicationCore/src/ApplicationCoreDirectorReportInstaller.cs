/*
 * Registers the report-building components in the work context's Castle Windsor container when a
 * director presentation is installed, then installs a report installer and gives subclasses a hook
 * for their own registrations. OnDirectorInstall is sealed, so every subclass gets the same order:
 * six component registrations, then InstallReport, then OnAppCoreInstall. Only the report builder
 * factory gets an explicit dependency value, the work context passed in here.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.Core
{
  [CoverageExclude]
  public abstract class ApplicationCoreDirectorReportInstaller : Client.Framework.DirectorPresentationInstaller
  {
    /// <summary>
    /// The unit presentation group ID is passed unchanged to DirectorPresentationInstaller.
    /// </summary>
    protected ApplicationCoreDirectorReportInstaller(Client.Framework.UnitPresentationGroupID unitPresentationGroupID) :
      base (unitPresentationGroupID)
    {
    }

    protected override sealed void OnDirectorInstall(IWorkContext wc)
    {
      wc.Container().Register(Component.For<IApplicationCoreReportLayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreReportLayoutOrganizerServicesProvider>());
      
      // DependsOn with Property.ForKey<IWorkContext>().Eq(wc) supplies this same wc as the
      // factory's IWorkContext dependency.
      wc.Container().Register(
        Component.For<IApplicationReportBuilderFactory>().ImplementedBy<ApplicationReportBuilderFactory>().DependsOn(
          Property.ForKey<IWorkContext>().Eq(wc)));
      
      wc.Container().Register(Component.For<IApplicationReportBuildingServices>().ImplementedBy<ApplicationReportBuildingServices>());

      wc.Container().Register(Component.For<IApplicationReportViewItemFactory>().ImplementedBy<ApplicationReportViewItemFactory>());

      wc.Container().Register(Component.For<IViewItemPresenterFactory>().ImplementedBy<ViewItemPresenterFactory>());

      wc.Container().Register(Component.For<IViewItemPresenterDataStateManagementHelper>().ImplementedBy<ViewItemPresenterReportDataStateManagementHelper>());

      // InstallReport runs after the six registrations, and OnAppCoreInstall runs after it. An
      // override therefore runs with both the components above and the report installer's output
      // already in the container.
      InstallReport(wc);

      OnAppCoreInstall(wc);
    }

    /// <summary>
    /// Empty by default. Subclasses override it to add registrations of their own.
    /// </summary>
    protected virtual void OnAppCoreInstall(IWorkContext workContext)
    { 
    }

    /// <summary>
    /// The work context is handed to the installer through SetWorkContext before the container's
    /// Install runs it.
    /// </summary>
    static private void InstallReport(IWorkContext wc)
    {
      IContextualInstaller reportInstaller = new ApplicationReportInstaller();
      reportInstaller.SetWorkContext(wc);
      wc.Container().Install(reportInstaller);
    }
  }
}
