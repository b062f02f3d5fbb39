namespace Ralsanex.Protocol.Client.Telecom
{
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Application.Framework.Ftb1;
  using Ralsanex.Kernos.Framework.Core;
  using Castle.MicroKernel.Registration;

  /// <summary>
  /// Provides configuration information to install the sonetSdh bert decoupled application in the FTB-1 UI.
  /// </summary>
  [CoverageExcludeAttribute]
  internal sealed class SonetSdhBertDecoupledScenarioFtb1UIInstaller : SonetSdhBertScenarioFtb1UIInstaller
  {
    /// <summary>
    /// Installs the sonetSdh bert Layout Organizer.
    /// </summary>
    /// <param name="wc">The Work Context.</param>
    protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
    {
      // Only the layout organizer and model publisher are overridden; every other registration
      // comes unchanged from the base SonetSdhBertScenarioFtb1UIInstaller.
      wc.Container().Register(
        ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhBertDecoupledScenarioLayoutOrganizer>());
    }

    /// <summary>
    /// Installs the sonetSdh bert Model Publisher.
    /// </summary>
    /// <param name="wc">The Work Context.</param>
    protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
    {
      // Registered under the UI presentation group, as the report installer does under the Report
      // group for the same publisher type.
      wc.Container().Register(
        ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhBertDecoupledScenarioPresentationModelPublisher>(Application.Framework.Ftb1UnitPresentationGroupID.UI.Family));
    }
  }
}
