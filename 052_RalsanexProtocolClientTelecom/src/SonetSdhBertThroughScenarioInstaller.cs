/*
 * When the client model is installed, registers the through-scenario mounting processor in the
 * container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{

   [CoverageExcludeAttribute]
   internal sealed class SonetSdhBertThroughScenarioInstaller : ApplicationScenarioInstaller
   {
      protected override void OnInstallClientModel(IWorkContext wc)
      {
         // A single registration serves both interfaces, so resolving either one yields
         // DbSonetSdhBertThroughScenarioMountingProcessor.
         wc.Container().Register(new IRegistration[] 
         {
            Component.For<IDbPersistencyBasedScenarioMountingProcessor, IDbScenarioMountingProcessor>().ImplementedBy<DbSonetSdhBertThroughScenarioMountingProcessor>(),
         });
      }
   }
}
