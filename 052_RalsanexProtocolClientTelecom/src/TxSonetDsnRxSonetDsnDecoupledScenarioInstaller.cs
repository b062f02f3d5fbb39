/*
 * Registers one Castle Windsor component, DbSonetDsnDecoupledScenarioMountingProcessor, while the
 * client model is installed.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class TxSonetDsnRxSonetDsnDecoupledScenarioInstaller : ApplicationScenarioInstaller
    {
        protected override void OnInstallClientModel(Kernos.Framework.Core.IWorkContext wc)
        {
            // A single registration serves both service types, so a request for either
            // IDbPersistencyBasedScenarioMountingProcessor or IDbScenarioMountingProcessor
            // resolves to this class.
            wc.Container().Register(Component.For<IDbPersistencyBasedScenarioMountingProcessor,
                                         IDbScenarioMountingProcessor>().ImplementedBy<DbSonetDsnDecoupledScenarioMountingProcessor>()
            );
        }
    }
}
