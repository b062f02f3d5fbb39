/*
 * Decides whether a scenario configuration belongs to a single-through SONET/SDH BERT test, and
 * mounts such a scenario by making the SONET/SDH BERT template the portal's current test template.
 * IsMounted only inspects the configuration. Mount only changes the ICtrlTestPortal it is given.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
   
   public class DbSonetSdhBertThroughScenarioMountingProcessor 
      : DbPersistencyBasedScenarioMountingProcessor
   {
      public DbSonetSdhBertThroughScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID id)
         : base(modelDistributionManager, id)
      {
      }

      public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
      {
         // A configuration that does not implement ITestPortalConfigurationProvider takes the else
         // branch and is passed to Guard.ThrowIfParamNull as null.
         var testStructureProvider = scenarioConfiguration as ITestPortalConfigurationProvider;

         if (testStructureProvider != null)
         {
            var sonetSdhTestNotification = testStructureProvider.DbTestTemplate as IDbSonetSdhTestNotification;
            // True only for a template that is an IDbSonetSdhTestNotification with SingleThrough
            // topology. Any other template type or topology falls through to false.
            if (sonetSdhTestNotification != null && sonetSdhTestNotification.Topology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough)
            {
               return true;
            }
         }
         else
         {
            Guard.ThrowIfParamNull(testStructureProvider, "testStructureProvider");
         }

         return false;
      }

      protected override void Mount(ICtrlTestPortal portal)
      {
         portal.SetCurrentTestTemplate(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID);
      }
   }
}
