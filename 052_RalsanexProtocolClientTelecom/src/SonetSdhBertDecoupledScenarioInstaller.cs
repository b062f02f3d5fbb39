namespace Ralsanex.Protocol.Client.Telecom
{
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Application.Framework;

  using Ralsanex.Kernos.Framework.Core;
  using Castle.MicroKernel.Registration;

  /// <summary>
  /// Provides configuration information to install the SonetShdBert application in the scenario.
  /// </summary>
  [CoverageExcludeAttribute]
  internal sealed class SonetSdhBertDecoupledScenarioInstaller : ApplicationScenarioInstaller
  {
    /// <summary>
    /// <see cref="ApplicationScenarioInstaller.OnInstallClientModel"/>
    /// </summary>
    protected override void OnInstallClientModel(IWorkContext wc)
    {
      // One implementation serves both mounting-processor interfaces, so resolving either one
      // yields the decoupled processor type.
      wc.Container().Register(
        Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().
          ImplementedBy<Client.Telecom.DbSonetSdhBertDecoupledScenarioMountingProcessor>()
      );
    }
  }
}
