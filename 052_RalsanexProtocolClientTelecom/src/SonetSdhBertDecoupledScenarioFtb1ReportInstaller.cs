namespace Ralsanex.Protocol.Client.Telecom
{
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Application.Framework.Ftb1;
  using Ralsanex.Kernos.Framework.Core;
  using Castle.MicroKernel.Registration;

  /// <summary>
  /// Provides configuration information to install the sonetSdh bert decoupled application in the FTB-1 report.
  /// </summary>
  [CoverageExcludeAttribute]
  internal sealed class SonetSdhBertDecoupledScenarioFtb1ReportInstaller : SonetSdhBertScenarioFtb1ReportInstaller
  {
    /// <summary>
    /// Installs the sonetSdh bert Layout Organizer.
    /// </summary>
    /// <param name="wc">The Work Context.</param>
    protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
    {
      // The report organizer is bound to this installer's Id through its OrganizationID property,
      // so the report layout shares the scenario's organization; the UI installer passes no such
      // dependency.
      wc.Container().Register(
        ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhBertDecoupledScenarioReportLayoutOrganizer>()
          .DependsOn(
             Property.ForKey<Client.Framework.Types.OrganizationID>().Eq(Id)));
    }

    /// <summary>
    /// Installs the sonetSdh bert Model Publisher.
    /// </summary>
    /// <param name="wc">The Work Context.</param>
    protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
    {
      // The same decoupled model publisher type is registered for the UI group too; here it is
      // tied to the Report presentation group, so each group gets its own registration.
      wc.Container().Register(
        ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhBertDecoupledScenarioPresentationModelPublisher>(Application.Framework.Ftb1UnitPresentationGroupID.Report.Family));
    }
  }
}
