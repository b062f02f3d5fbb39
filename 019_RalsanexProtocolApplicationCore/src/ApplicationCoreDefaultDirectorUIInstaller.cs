using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Installer for the default Application Core Director's UI
  /// </summary>
  [CoverageExclude]
  public abstract class ApplicationCoreDefaultDirectorUIInstaller : DefaultDirectorPresentationInstaller
  {
      /// <summary>
      /// Captured from the group ID so InstallModelPublisher can register the publisher for that
      /// family.
      /// </summary>
      ApplicationCoreUnitPresentationFamily m_unitPresentationFamily;
    /// <summary>
    /// Protected consructor to enforce sealing AppCore Installers
    /// </summary>
    /// <param name="unitPresentationGroupID">The Instrument presentation familythe installer installs into.</param>
    protected ApplicationCoreDefaultDirectorUIInstaller(ApplicationCoreUnitPresentationGroupID unitPresentationGroupID)
      : base(unitPresentationGroupID)
    {
        m_unitPresentationFamily = unitPresentationGroupID.Family;
    }

    /// <summary>
    /// Installer is being installed
    /// </summary>
    /// <param name="workContext">Provides service access</param>
    protected sealed override void OnDefaultDirectorInstall(IWorkContext workContext)
    {
        // Both registrations go into the same container from workContext, before the subclass hook
        // runs, so OnAppCoreInstall can depend on them.
        workContext.Container().Register(Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreUILayoutOrganizerServicesProvider>());
        // The view builder factory's IWorkContext dependency is fixed to this installer's
        // workContext instead of being resolved from the container.
        workContext.Container().Register(Component.For<IApplicationViewBuilderFactory>().ImplementedBy<ApplicationViewBuilderFactory>()
            .DependsOn(Property.ForKey<IWorkContext>().Eq(workContext)));
      OnAppCoreInstall(workContext);
    }

    /// <summary>
    /// Installs the DynamicMoedelPublisher and all of this PresentationGroup's UI's supporting Resolvers.
    /// </summary>
    /// <param name="workContext">service access</param>
    protected sealed override void InstallModelPublisher(IWorkContext workContext)
    {
        // The publisher type is fixed to ApplicationDefaultDirectorModelPublisher; subclasses
        // cannot change it because this method is sealed.
        workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ApplicationDefaultDirectorModelPublisher>(m_unitPresentationFamily));
    }

    /// <summary>
    /// Hook into the install chain
    /// </summary>
    /// <param name="workContext">Service access</param>
    protected virtual void OnAppCoreInstall(IWorkContext workContext)
    {
    }
  }
}
