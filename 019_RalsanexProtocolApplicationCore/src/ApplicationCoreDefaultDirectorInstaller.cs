using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Installer for the default Application Core Director (registered by ApplicationShellInstaller):
  /// its model publisher is the application's default director model publisher.
  /// </summary>
  [CoverageExclude]
  public class ApplicationCoreDefaultDirectorInstaller : DefaultDirectorInstaller
  {
    protected sealed override void InstallModelPublisher(IWorkContext workContext)
    {
      workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterUnitModelPublisher<ApplicationDefaultDirectorModelPublisher>());
    }
  }
}
