/*
 * Abstract installer for scenario report applications. It binds the base to the Report unit
 * presentation group and registers ReportStructureAdaptiveContent, then calls the
 * OnApplicationInstall hook that subclasses may override.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.TestCaseHandler.Client;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageAttributes.CoverageExclude]
    public abstract class ApplicationScenarioReportInstaller : ApplicationCoreScenarioReportInstaller
    {
        protected ApplicationScenarioReportInstaller()
            : base(Ftb1UnitPresentationGroupID.Report)
        {
        }

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            // This registration runs before the subclass hook, so an OnApplicationInstall override
            // finds it already in the container.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<ReportStructureAdaptiveContent>());
            OnApplicationInstall(wc);
        }

        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
