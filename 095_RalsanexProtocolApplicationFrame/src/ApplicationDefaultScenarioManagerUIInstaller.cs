/*
 * Installs the default scenario manager's UI presentation for the UI presentation group. Its
 * single override registers ApplicationDefaultScenarioManagerUILayoutOrganizer in the work
 * context's container, and that override is sealed.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public class ApplicationDefaultScenarioManagerUIInstaller : ApplicationCoreDefaultScenarioManagerUIInstaller
    {
        public ApplicationDefaultScenarioManagerUIInstaller() : base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        protected sealed override void InstallApplicationLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ApplicationDefaultScenarioManagerUILayoutOrganizer>());
        }
    }
}
