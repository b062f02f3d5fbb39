/*
 * Windsor installers for the FTB1 DSN/PDH BERT scenario report. The base installer seals the
 * framework's install hooks and forwards each to a virtual DsnPdhBert hook that does nothing by
 * default. The coupled subclass fills in the layout organizer and model publisher hooks.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    
    using Castle.MicroKernel.Registration;

    using Ralsanex.Protocol.Application.ModelViewPresenter;

	[CoverageExclude]
    class DsnPdhBertScenarioFtb1ReportInstaller : ApplicationScenarioReportInstaller
    {
		/// <summary>
		/// Registers nothing for the application control factory; sealing keeps subclasses from
		/// adding one.
		/// </summary>
		protected sealed override void InstallApplicationControlFactory(IWorkContext wc)
		{
		}

        protected sealed override void OnApplicationInstall(IWorkContext wc)
        {
             // The adaptive content is registered for every subclass, before the subclass's own
             // application-install hook runs.
             wc.Container().Register(
                 ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<DsnPdhBertScenarioAdaptiveContent>()
                );

			OnDsnPdhBertApplicationInstall(wc);
        }
    
        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
           InstallDsnPdhBertLayoutOrganizer(wc);
        }

		protected sealed override void InstallModelPublisher(IWorkContext wc)
		{
		    InstallDsnPdhBertModelPublisher(wc);
		}

		protected virtual void InstallDsnPdhBertLayoutOrganizer(IWorkContext wc)
		{
		}

		protected virtual void InstallDsnPdhBertModelPublisher(IWorkContext wc)
		{
		}

		protected virtual void OnDsnPdhBertApplicationInstall(IWorkContext wc)
		{
		}
    }

    /// <summary>
    /// responsible for registering 
    /// the DSN FTB1 DSN Scenario application
    /// </summary>
	[CoverageExclude]
    sealed class DsnPdhBertCoupledScenarioFtb1ReportInstaller : DsnPdhBertScenarioFtb1ReportInstaller
    {
		protected sealed override void InstallDsnPdhBertLayoutOrganizer(IWorkContext wc)
		{
			// Binds the organizer's OrganizationID dependency to this installer's Id, so the
			// resolved organizer carries that key.
			wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertCoupledScenarioReportLayoutOrganizer>()
				.DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(base.Id))
				);
		}
		
        protected sealed override void InstallDsnPdhBertModelPublisher(IWorkContext wc)
		{
			// The publisher is registered under the Report family of the FTB1 unit presentation
			// group.
			wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertCoupledScenarioPresentationModelPublisher>(
				Ftb1UnitPresentationGroupID.Report.Family));
		}
    }
}
